/*
 * Attaches a global faculty to one institution, identified by Guid.
 */
namespace ValdaTor.Data.Models
{
    public class InstitutionFaculty : Entity
    {
        public Guid InstitutionId { get; set; }
        public long FacultyId { get; set; }
        public Faculty Faculty { get; set; }
    }
}
