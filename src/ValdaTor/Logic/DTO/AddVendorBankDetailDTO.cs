/*
 * Vendor bank account input. Account number and name are required, while the ids are not
 * validated.
 */
namespace ValdaTor.Logic.DTO
{
    public class AddVendorBankDetailDTO
    {
        public long VendorId { get; set; }
        public long BankId { get; set; }
        [Required]
        public string AccountNumber { get; set; }
        [Required]
        public string AccountName { get; set; }
    }
}
