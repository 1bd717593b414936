/*
 * Contact email, phone and address attached to a Bank row. People link to this row through
 * TellerBankId.
 */
namespace ValdaTor.Data.Models
{
    public class TellerBank : Entity
    {
        public long BankId { get; set; }
        public Bank Bank { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string Address { get; set; }
    }
}
