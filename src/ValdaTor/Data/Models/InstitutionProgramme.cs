/*
 * Attaches a global programme to one institution, identified by Guid.
 */
namespace ValdaTor.Data.Models
{
    public class InstitutionProgramme : Entity
    {
        public Guid InstitutionId { get; set; }
        public long ProgrammeId { get; set; }
        public Programme Programme { get; set; }
    }
}
