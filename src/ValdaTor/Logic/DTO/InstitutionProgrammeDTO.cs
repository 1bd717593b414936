/*
 * Institution programme view with the programme name flattened in.
 */
namespace ValdaTor.Logic.DTO
{
    public class InstitutionProgrammeDTO
    {
        public long Id { get; set; }
        public Guid InstitutionId { get; set; }
        public long ProgrammeId { get; set; }
        public string ProgrammeName { get; set; }
        public bool Active { get; set; }
    }
}
