namespace ValdaTor.Logic.DTO
{
    using System.ComponentModel.DataAnnotations;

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
