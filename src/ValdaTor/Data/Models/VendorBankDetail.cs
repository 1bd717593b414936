/*
 * A vendor's bank account with a SubAccountCode. Fee splits and payment splits both point at this
 * row.
 */
namespace ValdaTor.Data.Models
{
    public class VendorBankDetail : Entity
    {
        public long VendorId { get; set; }
        public Vendor Vendor { get; set; }
        public long BankId { get; set; }
        public Bank Bank { get; set; }
        public string AccountNumber { get; set; }
        public string AccountName { get; set; }
        public string SubAccountCode { get; set; }
    }
}
