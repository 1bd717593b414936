/*
 * Share of a collection's fee, as a fixed amount, that goes to one vendor bank account.
 */
namespace ValdaTor.Data.Models
{
    public class CollectionFeeSplit : Entity
    {
        public Guid CollectionId { get; set; }
        public long VendorBankDetailId { get; set; }
        public VendorBankDetail VendorBankDetail { get; set; }
        public decimal Amount { get; set; }
    }
}
