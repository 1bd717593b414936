/*
 * One audit row. UserId is null when no user is known, as ValdaTorContext.Record allows.
 */
namespace ValdaTor.Data.Models
{
    public class Audit : Entity
    {
        public Guid? UserId { get; set; }
        public string IpAddress { get; set; }
        public string Action { get; set; }
        public DateTime Date { get; set; }
    }
}
