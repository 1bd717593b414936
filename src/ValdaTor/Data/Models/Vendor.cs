/*
 * Payee that belongs to an institution, with contact details and an IsPrimary flag.
 */
namespace ValdaTor.Data.Models
{
    public class Vendor : Entity
    {
        public Guid InstitutionId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public bool IsPrimary { get; set; }
    }
}
