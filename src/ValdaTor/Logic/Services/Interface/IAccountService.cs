/*
 * Contract for account work: login, school sign-up with a chosen verification type, OTP
 * verification by SMS or email, password reset and change, document uploads, user creation and
 * listing, and onboarding or verification approval.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IAccountService
    {
        Task<AuthResponseDTO> Login(LoginDTO model);
        Task<ValidationTypeDTO> SchoolSignUp(SignUpDTO signUpDTO);
        Task<bool> VerificationType(ValidationTypeDTO validationTypeDTO);
        Task<AuthResponseDTO> VerifyAccountUsingSMSOtp(PhoneNoVerificationDTO phoneNoVerificationDTO);
        Task<AuthResponseDTO> VerifyAccountUsingEmailOtp(EmailVerificationDTO emailVerificationDTO);
        Task<bool> RequestResetPassword(string phoneNumber);
        /// <summary>
        /// Upload methods take a storage path and a route string alongside the DTO.
        /// </summary>
        Task<bool> UploadPersonDocument(PersonVerificationDTO personVerificationDTO, string path, string route);
        Task<bool> UpdateInstitutionSignUp(InstitutionVerificationDTO institutionVerificationDTO, string path, string route);
        /// <summary>
        /// Methods that add users also take the caller's remote IP address.
        /// </summary>
        Task<ManageUserDTO> AddInstitutionUser(AddInstitutionUserDTO addInstitutionUserDTO, string remoteIpAddress);
        /// <summary>
        /// Takes an optional status plus two boolean flags.
        /// </summary>
        Task<IEnumerable<ManageUserDTO>> GetUsers(bool? status, bool isInstitutionUsersOnly, bool allUsers);
        Task<IEnumerable<ManageUserDTO>> GetInstitutionUsers(Guid institutionId);
        Task<bool> ToggleUserStatus(Guid userId, bool status);
        Task<ManageUserDTO> AddTellerBankUser(AddTellerPersonDTO addTellerPersonDTO, string remoteIpAddress);
        /// <summary>
        /// Two overloads: one takes a single id as a string and returns a string; the other takes
        /// separate user and link Guids and returns a bool.
        /// </summary>
        Task<string> ActivateAccountUsingLink(string guid);
        Task<bool> ActivateAccountUsingLink(Guid userId, Guid linkId);
        Task<string> ResetPasswordLink(Guid userId, Guid linkId);
        Task<AuthResponseDTO> ChangePassword(string username, string password);
        Task<string> ConfirmChangePassword(string username, string guid);
        Task<bool> RequestResetPasswordThroughEmail(string username);
        Task<bool> UpdateOnboardingStatus(Guid personId, OnboardingStatus status);
        Task<IEnumerable<ManageUserDTO>> GetVerificationRequests();
        Task<long> GetUsersAwaitingVerificationCount();
        Task<bool> ApproveRejectVerificationRequest(Guid bursarPersonId, bool status);
    }
}
