/*
 * Teller bank as stored, adding an id, a bank name and an active flag.
 */
namespace ValdaTor.Logic.DTO
{
    public class TellerBankDTO : AddTellerBankDTO
    {
        public long Id { get; set; }
        public string BankName { get; set; }
        public bool Active { get; set; }
    }
}
