/*
 * Personal and onboarding details behind a User. InstitutionId and TellerBankId are both nullable,
 * so a person may belong to an institution, to a teller bank, or to neither, as the seeded admin
 * does.
 */
namespace ValdaTor.Data.Models
{
    public class Person
    {
        public Guid Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public Guid? InstitutionId { get; set; }
        public Institution Institution { get; set; }
        public long? TellerBankId { get; set; }
        public TellerBank TellerBank { get; set; }
        public OnboardingStatus OnboardingStatus { get; set; }
        public string DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentRoute { get; set; }
    }
}
