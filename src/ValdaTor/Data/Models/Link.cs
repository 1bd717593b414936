/*
 * User link keyed by Guid, with a type, an expiry time and a Consummed counter. It does not derive
 * from Entity.
 */
namespace ValdaTor.Data.Models
{
    public class Link
    {
        public Guid Id { get; set; }
        public Guid UserId { get; set; }
        public string LinkType { get; set; }
        public DateTime ExpirationDate { get; set; }
        public int Consummed { get; set; }
    }
}
