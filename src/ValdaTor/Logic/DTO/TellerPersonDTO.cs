/*
 * Read model of a teller person, with an optional bank id and the bank's name held in one flat
 * property.
 */
namespace ValdaTor.Logic.DTO
{
    public class TellerPersonDTO
    {
        public Guid Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public long? TellerBankId { get; set; }
        public string TellerBankBankName { get; set; }
    }
}
