/*
 * Input for a payment subaccount: business name, bank code and account number are required, and
 * the percentage charge is zero when omitted.
 */
namespace ValdaTor.Logic.DTO
{
    public class PayStackSubaccount
    {
        [Required]
        public string BusinessName { get; set; }
        [Required]
        public string BankCode { get; set; }
        [Required]
        public string AccountNumber { get; set; }
        public decimal PercentageCharge { get; set; }
    }
}
