/*
 * Bank account record with a number and a name, linked to a Bank row.
 */
namespace ValdaTor.Data.Models
{
    public class NorvetiaAccount : Entity
    {
        public long BankId { get; set; }
        public Bank Bank { get; set; }
        public string AccountNumber { get; set; }
        public string AccountName { get; set; }
    }
}
