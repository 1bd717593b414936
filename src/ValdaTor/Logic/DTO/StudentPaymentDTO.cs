/*
 * Full student payment record: the request fields plus collection, amount, references and payment
 * state. DatePaid is nullable, so an unpaid record can carry no payment date.
 */
namespace ValdaTor.Logic.DTO
{
    public class StudentPaymentDTO : PortalPaymentRequestDTO
    {
        public long Id { get; set; }
        public Guid CollectionId { get; set; }
        public string CollectionName { get; set; }
        public decimal Amount { get; set; }
        public string SystemReference { get; set; }
        public string GatewayReference { get; set; }
        public bool IsPaid { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? DatePaid { get; set; }
    }
}
