/*
 * A fee collection for one institution and session over a date window. It is keyed by Guid, and
 * unlike Entity types its Active flag starts false unless set.
 */
namespace ValdaTor.Data.Models
{
    public class Collection
    {
        public Guid Id { get; set; }
        public Guid InstitutionId { get; set; }
        public Institution Institution { get; set; }
        public long SessionId { get; set; }
        public Session Session { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CollectionKey { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool Active { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
