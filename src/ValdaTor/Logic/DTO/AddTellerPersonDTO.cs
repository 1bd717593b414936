/*
 * New-user input plus the teller bank that the person belongs to.
 */
namespace ValdaTor.Logic.DTO
{
    public class AddTellerPersonDTO : NewUserDTO
    {
        public long TellerBankId { get; set; }
    }
}
