/*
 * Global faculty name, attached to institutions through InstitutionFaculty.
 */
namespace ValdaTor.Data.Models
{
    public class Faculty : Entity
    {
        public string Name { get; set; }
    }
}
