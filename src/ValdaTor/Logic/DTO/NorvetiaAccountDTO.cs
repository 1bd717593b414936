/*
 * Account view with the bank name added. Account number and name are required on input.
 */
namespace ValdaTor.Logic.DTO
{
    public class NorvetiaAccountDTO
    {
        public long Id { get; set; }
        public long BankId { get; set; }
        public string BankName { get; set; }
        [Required]
        public string AccountNumber { get; set; }
        [Required]
        public string AccountName { get; set; }
    }
}
