/*
 * Amount that a collection charges for one level, programme and institution department. Only the
 * department has a navigation property.
 */
namespace ValdaTor.Data.Models
{
    public class CollectionDetail : Entity
    {
        public Guid CollectionId { get; set; }
        public long LevelId { get; set; }
        public long ProgrammeId { get; set; }
        public long InstitutionDepartmentId { get; set; }
        public InstitutionDepartment InstitutionDepartment { get; set; }
        public decimal Amount { get; set; }
    }
}
