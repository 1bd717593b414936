/*
 * Attaches many departments to one faculty. [Required] still lets an empty list through.
 */
namespace ValdaTor.Logic.DTO
{
    public class AddInstitutionDepartmentDTO
    {
        public long InstitutionFacultyId { get; set; }
        [Required]
        public List<long> DepartmentIds { get; set; }
    }
}
