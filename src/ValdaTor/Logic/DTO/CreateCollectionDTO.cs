/*
 * Input for a new collection. Only Name is validated, and the two dates are not checked against
 * each other.
 */
namespace ValdaTor.Logic.DTO
{
    public class CreateCollectionDTO
    {
        public Guid InstitutionId { get; set; }
        public long SessionId { get; set; }
        [Required]
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
