/*
 * Payer details for a portal payment. Invoice, names, email and matric number are required, and
 * phone is optional. The four long ids carry no range check, so they arrive as zero when a client
 * omits them.
 */
namespace ValdaTor.Logic.DTO
{
    public class PortalPaymentRequestDTO
    {
        [Required]
        public string InvoiceNumber { get; set; }
        [Required]
        public string FirstName { get; set; }
        [Required]
        public string LastName { get; set; }
        [Required]
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        [Required]
        public string MatricNumber { get; set; }
        public long LevelId { get; set; }
        public long ProgrammeId { get; set; }
        public long InstitutionDepartmentId { get; set; }
        public long SessionId { get; set; }
    }
}
