/*
 * Exposes the account HTTP endpoints under api/Account, and every action except TestQueue forwards
 * its work to IAccountService after light request handling. Login and MerchantVerificationAction
 * receive a hex-encoded AES payload in a request header, decrypt it through ITestEncryption,
 * deserialize the JSON and pass the fields on. GetVerificationRequests runs the reverse path and
 * returns its list as encrypted hex. The two document upload actions prepare a folder under the
 * content root before handing over, and the user-management actions are gated with AuthorizeRole
 * and pass along the caller's IP address. The controller keeps no state between requests beyond
 * its injected services.
 */
namespace ValdaTor.Api.Controllers
{
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Mvc;
    using Hangfire;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;
    using ValdaTor.Logic.Helpers.SupportModel;
    using ValdaTor.Logic.Services.Interface;
    using System.Security.Claims;
    using System.IdentityModel.Tokens.Jwt;
    using Microsoft.Extensions.Options;
    using Newtonsoft.Json;
    using ValdaTor.Logic.Infrastructure;
    using System.ComponentModel.DataAnnotations;
    using ValdaTor.Logic.Helpers;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.Logging;
    using ValdaTor.Logic.Repository.Interface;
    using System.IO;
    using ValdaTor.Api.MidddleWares;
    using ValdaTor.Api.MidddleWares.Interface;
    using ValdaTor.Logic.CronJob.Interface;

    [Route("api/[controller]")]
    [ApiController]
    public class AccountController : ControllerBase
    {
        private readonly IAccountService _accountService;
        private readonly IWebHostEnvironment _webHostingEnvironment;
        private readonly IUserService _userService;
        /// <summary>
        /// Decrypts the header payloads of Login and MerchantVerificationAction and encrypts the
        /// GetVerificationRequests response; both directions use the same configured key and IV, so
        /// clients must hold the same values.
        /// </summary>
        private readonly ITestEncryption _payloadSecurity;
        public readonly IQueueBucketService _queueBucketService;

        public AccountController(IAccountService accountService, IWebHostEnvironment webHostEnvironment,
            IUserService userService, ITestEncryption payloadSecurity, IQueueBucketService queueBucketService)
        {
            _accountService = accountService;
            _webHostingEnvironment = webHostEnvironment;
            _userService = userService;
            _payloadSecurity = payloadSecurity;
            _queueBucketService = queueBucketService;
        }

        #region Authentication calls
        /// <summary>
        /// The credentials arrive in the encryptedpayload header rather than the body, as the hex
        /// text produced by AESEncryptWithVector, which decrypts to LoginDTO JSON.
        /// </summary>
        [AllowAnonymous]
        [HttpPost("[action]")]
        public async Task<IActionResult> Login([FromHeader]string encryptedpayload)
        {
            // A missing or empty header returns 404 before any decryption is attempted.
            if (string.IsNullOrEmpty(encryptedpayload))
            {
                return NotFound("No payload was found");
            }

            var decryptedPayload = _payloadSecurity.AESDecryptWithVector(encryptedpayload);
            var model = JsonConvert.DeserializeObject<LoginDTO>(decryptedPayload);

            // Both username and password must be non-empty for the service to be called; in that
            // case and when the service returns null, the caller gets the same 404 message, so an
            // incomplete request and a failed login look alike.
            if (!string.IsNullOrEmpty(model.Username) && !string.IsNullOrEmpty(model.Password))
            {
                var loginUser = await _accountService.Login(model);
                if (loginUser != null)
                    return Ok(loginUser);
            }

            return NotFound("User not found");
        }


        /// <summary>
        /// Commits one EmailNotification item with fixed arguments to the queue bucket and replies
        /// with the literal text only after the commit has completed.
        /// </summary>
        [AllowAnonymous]
        [HttpPost("[action]")]
        public async Task<ActionResult<string>> TestQueue()
        {
            await _queueBucketService.CommitToQueueAsync(QueueType.EmailNotification, "test.user@mail.example", new Guid("e25b6cae-a437-4cce-9be1-55ed8e525922"), "");
            return "done";
        }

        [AllowAnonymous]
        [HttpPost("[action]")]
        public async Task<ActionResult<ValidationTypeDTO>> SchoolSignUp([FromBody] SignUpDTO signUpDTO)
        {
            // A failed model validation becomes an AppException instead of a response, so the
            // status code the client sees depends on how the pipeline handles AppException.
            if (ModelState.IsValid)
            {
                return await _accountService.SchoolSignUp(signUpDTO);
            }
            else
            {
                throw new AppException("Model validation error");
            }
        }

        [AllowAnonymous]
        [HttpPost("[action]")]
        public async Task<ActionResult<bool>> AccountVerificationType([FromBody] ValidationTypeDTO validationTypeDTO)
        {
            // Same validation rule as SchoolSignUp; the ValidationTypeDTO that SchoolSignUp
            // returns is the shape this action accepts.
            if (ModelState.IsValid)
            {
                return await _accountService.VerificationType(validationTypeDTO);
            }
            else
            {
                throw new AppException("Model validation error");
            }
        }

        [AllowAnonymous]
        [HttpPost("[action]")]
        public async Task<ActionResult<AuthResponseDTO>> AccountVerificationByPhoneNumber([FromBody] PhoneNoVerificationDTO phoneNoVerificationDTO)
        {
            if (ModelState.IsValid)
            {
                return await _accountService.VerifyAccountUsingSMSOtp(phoneNoVerificationDTO);
            }
            else
            {
                throw new AppException("Model validation error");
            }
        }

        [AllowAnonymous]
        [HttpPost("[action]")]
        public async Task<ActionResult<AuthResponseDTO>> AccountVerificationByEmail([FromBody] EmailVerificationDTO emailVerificationDTO)
        {
            if (ModelState.IsValid)
            {
                return await _accountService.VerifyAccountUsingEmailOtp(emailVerificationDTO);
            }
            else
            {
                throw new AppException("Model validation error");
            }
        }

        [AllowAnonymous]
        [HttpPost("[action]")]
        public async Task<ActionResult<bool>> ResetPassword(string phoneNumber)
        {
            return await _accountService.RequestResetPassword(phoneNumber);
        }

        [HttpPost("PersonVerification")]
        public async Task<ActionResult<bool>> PersonVerification([FromForm] PersonVerificationDTO personVerificationDTO)
        {
            // The relative folder Resources/VerificationDoc is joined to the content root to get
            // the absolute directory, e.g. a content root of /app gives
            // /app/Resources/VerificationDoc; the service receives both the absolute and the
            // relative form.
            var contentRootPath = Path.Combine("Resources", "VerificationDoc");
            var path = Path.Combine(_webHostingEnvironment.ContentRootPath, contentRootPath);
            // The folder is created only when absent, so the first upload creates it and later
            // uploads reuse it.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return await _accountService.UploadPersonDocument(personVerificationDTO, path, contentRootPath);
        }

        [HttpPost("InstitutionVerification")]
        public async Task<ActionResult<bool>> InstitutionVerification([FromForm] InstitutionVerificationDTO institutionVerificationDTO)
        {
            // Uses the same folder as PersonVerification, so person and institution documents
            // share one directory.
            var contentRootPath = Path.Combine("Resources", "VerificationDoc");
            var path = Path.Combine(_webHostingEnvironment.ContentRootPath, contentRootPath);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return await _accountService.UpdateInstitutionSignUp(institutionVerificationDTO, path, contentRootPath);
        }

        /// <summary>
        /// Access is limited by AuthorizeRole to the listed role values, the same pair used by the
        /// user-management actions below.
        /// </summary>
        [AuthorizeRole("1", "2")]
        [HttpPost("[action]")]
        public async Task<IActionResult> AddOtherInstitutionUser(AddInstitutionUserDTO addInstitutionUserDTO)
        {
            // The null-conditional operator makes the address null when the connection feature is
            // absent; the string is passed to the service together with the new user's data.
            string remoteIpAddress = HttpContext.Features.Get<IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
            var result = await _accountService.AddInstitutionUser(addInstitutionUserDTO, remoteIpAddress);
            return Ok(result);
        }

        [AuthorizeRole("1", "2")]
        [HttpGet("[action]")]
        public async Task<IEnumerable<ManageUserDTO>> ManageUsers(bool? status, bool IsInstitutionUsersOnly, bool AllUsers)
        {
            return await _accountService.GetUsers(status, IsInstitutionUsersOnly, AllUsers);
        }

        [AuthorizeRole("1", "2")]
        [HttpGet("[action]")]
        public async Task<IEnumerable<ManageUserDTO>> ManageInstitutionUsers(Guid InstitutionId)
        {

            return await _accountService.GetInstitutionUsers(InstitutionId);
        }

        [AuthorizeRole("1", "2")]
        [HttpPost("[action]")]
        public async Task<IActionResult> ToggleUserStatus(Guid UserId, bool status)
        {
            var result = await _accountService.ToggleUserStatus(UserId, status);
            return Ok(result);
        }

        /// <summary>
        /// Uses a different role pair from the institution-user actions above.
        /// </summary>
        [AuthorizeRole("1", "4")]
        [HttpPost("[action]")]
        public async Task<IActionResult> AddTellerUser(AddTellerPersonDTO addTellerPersonDTO)
        {
            string remoteIpAddress = HttpContext.Features.Get<IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
            var result = await _accountService.AddTellerBankUser(addTellerPersonDTO, remoteIpAddress);
            return Ok(result);
        }

        [HttpPost("[action]")]
        public async Task<string> ActivateAccountByLink(string guid)
        {
            return await _accountService.ActivateAccountUsingLink(guid);
        }

        [HttpPost("[action]")]
        public async Task<AuthResponseDTO> ChangePassword(string username, string password)
        {
            return await _accountService.ChangePassword(username, password);
        }

        [HttpPost("[action]")]
        public async Task<string> EnterOtpForChangePassword(string username, string guid)
        {
            return await _accountService.ConfirmChangePassword(username, guid);
        }

        [HttpPost("[action]")]
        public async Task<bool> RequestResetPasswordThroughEmail(string username)
        {
            return await _accountService.RequestResetPasswordThroughEmail(username);
        }

        [AuthorizeRole("1")]
        [HttpPost("[action]")]
        public async Task<bool> ResolveOnboardingStatus(Guid personId, OnboardingStatus status)
        {
            return await _accountService.UpdateOnboardingStatus(personId, status);
        }

        [AuthorizeRole("1")]
        [HttpGet("[action]")]
        public async Task<string> GetVerificationRequests()
        {
            IEnumerable<ManageUserDTO> data = await _accountService.GetVerificationRequests();

            // The list is serialized to JSON and then encrypted, so the client receives lowercase
            // hex text instead of JSON and must decrypt it with the shared key and IV.
            return _payloadSecurity.AESEncryptWithVector(JsonConvert.SerializeObject(data));
        }

        [AuthorizeRole("1")]
        [HttpGet("[action]")]
        public async Task<long> GetUsersAwaitingVerificationCount()
        {
            return await _accountService.GetUsersAwaitingVerificationCount();
        }
        [AuthorizeRole("1")]
        [HttpPost("[action]")]
        public async Task<IActionResult> MerchantVerificationAction([FromHeader] string token, [FromHeader] string encryptedpayload)
        {
            if (string.IsNullOrEmpty(encryptedpayload))
            {
                return NotFound("No payload was found");
            }

            // Follows the same decrypt-then-deserialize path as Login; the decrypted JSON must
            // match MerchantVerificationAction, and only its bursarPersonId and status are
            // forwarded.
            var decryptedPayload = _payloadSecurity.AESDecryptWithVector(encryptedpayload);
            MerchantVerificationAction model = JsonConvert.DeserializeObject<MerchantVerificationAction>(decryptedPayload);

            var result = await _accountService.ApproveRejectVerificationRequest(model.bursarPersonId, model.status);

            return Ok(result);
        }
        #endregion
    }
}
