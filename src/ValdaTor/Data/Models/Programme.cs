/*
 * Global programme name, attached to institutions through InstitutionProgramme.
 */
namespace ValdaTor.Data.Models
{
    public class Programme : Entity
    {
        public string Name { get; set; }
    }
}
