/*
 * One student's invoice against a collection. It holds the payer's details, the level, programme,
 * department and session the invoice covers, and the amount. IsPaid stays false and DatePaid stays
 * null until a payment is recorded. PaymentGatewayId is nullable, so an unpaid invoice need not
 * name a gateway.
 */
namespace ValdaTor.Data.Models
{
    public class StudentPayment : Entity
    {
        public Guid CollectionId { get; set; }
        public Collection Collection { get; set; }
        public string InvoiceNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string MatricNumber { get; set; }
        public long LevelId { get; set; }
        public long ProgrammeId { get; set; }
        public Programme Programme { get; set; }
        public long InstitutionDepartmentId { get; set; }
        public InstitutionDepartment InstitutionDepartment { get; set; }
        public long SessionId { get; set; }
        public Session Session { get; set; }
        public decimal Amount { get; set; }
        public string SystemReference { get; set; }
        public string GatewayReference { get; set; }
        public long? PaymentGatewayId { get; set; }
        public PaymentGateway PaymentGateway { get; set; }
        public bool IsPaid { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? DatePaid { get; set; }
    }
}
