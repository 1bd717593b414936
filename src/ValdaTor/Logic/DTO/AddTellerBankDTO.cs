/*
 * Teller bank input. The email must be present and well formed, and the phone number is required.
 */
namespace ValdaTor.Logic.DTO
{
    public class AddTellerBankDTO
    {
        public long BankId { get; set; }
        [Required][EmailAddress]
        public string Email { get; set; }
        [Required]
        public string PhoneNumber { get; set; }
        public string Address { get; set; }
    }
}
