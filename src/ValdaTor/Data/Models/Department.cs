/*
 * Global department name, attached to institutions through InstitutionDepartment.
 */
namespace ValdaTor.Data.Models
{
    public class Department : Entity
    {
        public string Name { get; set; }
    }
}
