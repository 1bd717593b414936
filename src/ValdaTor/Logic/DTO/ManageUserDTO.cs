/*
 * User listing view: account fields plus Person-prefixed fields that mirror User.Person, with
 * PersonInstitutionName matching Person.Institution.Name. The password hash and one-time code
 * fields are not included.
 */
namespace ValdaTor.Logic.DTO
{
    public class ManageUserDTO
    {
        public Guid Id { get; set; }
        public Guid PersonId { get; set; }
        public string PersonFirstName { get; set; }
        public string PersonLastName { get; set; }
        public string PersonEmail { get; set; }
        public string PersonPhoneNumber { get; set; }
        public string Username { get; set; }
        public string Role { get; set; }
        public bool Active { get; set; }
        public OnboardingStatus PersonOnboardingStatus { get; set; }
        public Guid? PersonInstitutionId { get; set; }
        public string PersonInstitutionName { get; set; }
        public string PersonDocumentType { get; set; }
        public string PersonDocumentNumber { get; set; }
        public string PersonDocumentRoute { get; set; }
    }
}
