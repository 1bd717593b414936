/*
 * Amount from one student payment allocated to one vendor bank account, with the date of the
 * allocation.
 */
namespace ValdaTor.Data.Models
{
    public class PaymentSplit : Entity
    {
        public long StudentPaymentId { get; set; }
        public StudentPayment StudentPayment { get; set; }
        public long VendorBankDetailId { get; set; }
        public VendorBankDetail VendorBankDetail { get; set; }
        public decimal Amount { get; set; }
        public DateTime Date { get; set; }
    }
}
