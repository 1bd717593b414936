/*
 * Institution faculty view with the faculty name flattened in.
 */
namespace ValdaTor.Logic.DTO
{
    public class InstitutionFacultyDTO
    {
        public long Id { get; set; }
        public Guid InstitutionId { get; set; }
        public long FacultyId { get; set; }
        public string FacultyName { get; set; }
        public bool Active { get; set; }
    }
}
