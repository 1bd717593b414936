namespace ValdaTor.Logic.Services
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    // PENDING: temporary, to be deleted when AccountService is complete
    public partial class AccountService
    {
        public Task<ValidationTypeDTO> SchoolSignUp(SignUpDTO signUpDTO) => throw new System.NotImplementedException();
        public Task<bool> VerificationType(ValidationTypeDTO validationTypeDTO) => throw new System.NotImplementedException();
        public Task<AuthResponseDTO> VerifyAccountUsingSMSOtp(PhoneNoVerificationDTO phoneNoVerificationDTO) => throw new System.NotImplementedException();
        public Task<AuthResponseDTO> VerifyAccountUsingEmailOtp(EmailVerificationDTO emailVerificationDTO) => throw new System.NotImplementedException();
        public Task<bool> RequestResetPassword(string phoneNumber) => throw new System.NotImplementedException();
        public Task<bool> UploadPersonDocument(PersonVerificationDTO personVerificationDTO, string path, string route) => throw new System.NotImplementedException();
        public Task<bool> UpdateInstitutionSignUp(InstitutionVerificationDTO institutionVerificationDTO, string path, string route) => throw new System.NotImplementedException();
        public Task<ManageUserDTO> AddInstitutionUser(AddInstitutionUserDTO addInstitutionUserDTO, string remoteIpAddress) => throw new System.NotImplementedException();
        public Task<IEnumerable<ManageUserDTO>> GetUsers(bool? status, bool isInstitutionUsersOnly, bool allUsers) => throw new System.NotImplementedException();
        public Task<IEnumerable<ManageUserDTO>> GetInstitutionUsers(Guid institutionId) => throw new System.NotImplementedException();
        public Task<bool> ToggleUserStatus(Guid userId, bool status) => throw new System.NotImplementedException();
        public Task<ManageUserDTO> AddTellerBankUser(AddTellerPersonDTO addTellerPersonDTO, string remoteIpAddress) => throw new System.NotImplementedException();
        public Task<string> ActivateAccountUsingLink(string guid) => throw new System.NotImplementedException();
        public Task<bool> ActivateAccountUsingLink(Guid userId, Guid linkId) => throw new System.NotImplementedException();
        public Task<string> ResetPasswordLink(Guid userId, Guid linkId) => throw new System.NotImplementedException();
        public Task<AuthResponseDTO> ChangePassword(string username, string password) => throw new System.NotImplementedException();
        public Task<string> ConfirmChangePassword(string username, string guid) => throw new System.NotImplementedException();
        public Task<bool> RequestResetPasswordThroughEmail(string username) => throw new System.NotImplementedException();
        public Task<bool> UpdateOnboardingStatus(Guid personId, OnboardingStatus status) => throw new System.NotImplementedException();
        public Task<IEnumerable<ManageUserDTO>> GetVerificationRequests() => throw new System.NotImplementedException();
        public Task<long> GetUsersAwaitingVerificationCount() => throw new System.NotImplementedException();
        public Task<bool> ApproveRejectVerificationRequest(Guid bursarPersonId, bool status) => throw new System.NotImplementedException();
    }
}
