/*
 * Attaches many programmes to one institution. An empty list passes validation.
 */
namespace ValdaTor.Logic.DTO
{
    public class AddInstitutionProgrammeDTO
    {
        public Guid InstitutionId { get; set; }
        [Required]
        public List<long> ProgrammeIds { get; set; }
    }
}
