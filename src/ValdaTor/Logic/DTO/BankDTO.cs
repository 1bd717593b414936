/*
 * Bank view: the NameDTO fields plus the bank's code.
 */
namespace ValdaTor.Logic.DTO
{
    public class BankDTO : NameDTO
    {
        public string Code { get; set; }
    }
}
