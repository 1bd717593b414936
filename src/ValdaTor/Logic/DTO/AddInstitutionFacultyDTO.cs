/*
 * Attaches many faculties to one institution. [Required] rejects only a null list.
 */
namespace ValdaTor.Logic.DTO
{
    public class AddInstitutionFacultyDTO
    {
        public Guid InstitutionId { get; set; }
        [Required]
        public List<long> FacultyIds { get; set; }
    }
}
