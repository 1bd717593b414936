/*
 * Amount for one level, programme and department. Range compares the value as a double, so 0 fails
 * and 0.01 passes.
 */
namespace ValdaTor.Logic.DTO
{
    public class CreateCollectionDetailDTO
    {
        public long Id { get; set; }
        public Guid CollectionId { get; set; }
        public long LevelId { get; set; }
        public long ProgrammeId { get; set; }
        public long InstitutionDepartmentId { get; set; }
        [Range(0.01, double.MaxValue)]
        public decimal Amount { get; set; }
    }
}
