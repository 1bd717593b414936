/*
 * Person data in which data annotations require the name, a valid email and a phone. Institution
 * and teller bank links are optional, and OnboardingStatus is Pending unless it is set.
 */
namespace ValdaTor.Logic.DTO
{
    public class PersonDTO
    {
        public Guid Id { get; set; }
        [Required]
        public string FirstName { get; set; }
        [Required]
        public string LastName { get; set; }
        [Required][EmailAddress]
        public string Email { get; set; }
        [Required]
        public string PhoneNumber { get; set; }
        public Guid? InstitutionId { get; set; }
        public long? TellerBankId { get; set; }
        public OnboardingStatus OnboardingStatus { get; set; }
    }
}
