/*
 * Handles user accounts on the EF context: sign-up, OTP and link verification, password reset,
 * user listing and onboarding approval. Most writes go through Change, which loads the first match
 * for a filter, applies a mutation and saves; a null result means nothing matched. OTPs live on
 * the User row with a ten-minute expiry, while links are Link rows that UseLink consumes once.
 * Messages are handed to the queue service rather than sent here, and Authenticate issues a
 * one-day signed JWT after a successful login or verification.
 */
namespace ValdaTor.Logic.Services
{
    using System.IdentityModel.Tokens.Jwt;
    using System.IO;
    using System.Linq.Expressions;
    using System.Security.Claims;
    using System.Text;
    using Microsoft.AspNetCore.Http;
    using Microsoft.Extensions.Options;
    using Microsoft.IdentityModel.Tokens;
    using ValdaTor.Logic.CronJob.Interface;
    using ValdaTor.Logic.Helpers;
    using ValdaTor.Logic.Helpers.SupportModel;

    public class AccountService : IAccountService
    {
        private readonly ValdaTorContext _context;
        private readonly AppSettings _appSettings;
        private readonly IQueueBucketService _queue;

        public AccountService(ValdaTorContext context, IOptions<AppSettings> appSettings, IQueueBucketService queue)
        {
            _context = context;
            _appSettings = appSettings.Value;
            _queue = queue;
        }

        /// <summary>
        /// Returns null rather than throwing when the username is unknown, the user is inactive or
        /// the password does not verify, so callers must check for null.
        /// </summary>
        public async Task<AuthResponseDTO> Login(LoginDTO model) =>
            await FindUser(u => u.Username == model.Username && u.Active) is User user && SecurityHelper.VerifyPassword(model.Password, user.PasswordHash) ? Authenticate(user) : null;

        /// <summary>
        /// NewUser only tracks the user, so the single SaveChangesAsync below writes the user,
        /// person and the attached institution together. The returned ids let the client pick an
        /// OTP channel next through VerificationType.
        /// </summary>
        public async Task<ValidationTypeDTO> SchoolSignUp(SignUpDTO dto)
        {
            var user = await NewUser(dto, "2");
            user.Person.Institution = new Institution { Name = dto.InstitutionName, InstitutionTypeId = dto.InstitutionTypeId, StateId = dto.StateId, Active = true, DateCreated = DateTime.Now };
            await _context.SaveChangesAsync();
            return new ValidationTypeDTO { UserId = user.Id, Email = dto.Email, PhoneNumber = dto.PhoneNumber };
        }

        /// <summary>
        /// An unknown user id throws AppException. A ValidationType of "sms" in any letter case
        /// sends the code by SMS, and any other value sends it by email.
        /// </summary>
        public async Task<bool> VerificationType(ValidationTypeDTO dto) =>
            await SendOtp(await FindUser(u => u.Id == dto.UserId) ?? throw new AppException("User not found"), dto.ValidationType.ToLower() == "sms");

        /// <summary>
        /// Matches phone, code and an unexpired OtpExpiry in one query; Verify then activates the
        /// user or throws.
        /// </summary>
        public Task<AuthResponseDTO> VerifyAccountUsingSMSOtp(PhoneNoVerificationDTO dto) => Verify(u => u.Person.PhoneNumber == dto.PhoneNumber && u.Otp == dto.Otp && u.OtpExpiry > DateTime.Now);

        public Task<AuthResponseDTO> VerifyAccountUsingEmailOtp(EmailVerificationDTO dto) => Verify(u => u.Person.Email == dto.Email && u.Otp == dto.Otp && u.OtpExpiry > DateTime.Now);

        /// <summary>
        /// Returns false when no user has that phone number; otherwise a fresh OTP goes out by SMS.
        /// </summary>
        public async Task<bool> RequestResetPassword(string phoneNumber) => await FindUser(u => u.Person.PhoneNumber == phoneNumber) is User user && await SendOtp(user, true);

        /// <summary>
        /// The email path sends a one-time ResetPassword link instead of an OTP.
        /// </summary>
        public async Task<bool> RequestResetPasswordThroughEmail(string username) => await FindUser(u => u.Username == username) is User user && await SendLink(user, "ResetPassword");

        /// <summary>
        /// Accepts either proof: the value equals the user's unexpired OTP, or it parses as a Guid
        /// naming an unused ResetPassword link of this user. The || short-circuits, so the link is
        /// consumed only when the OTP check fails. ConfirmReset then sets ResetConfirmed or throws.
        /// </summary>
        public async Task<string> ConfirmChangePassword(string username, string guid)
        {
            var user = await FindUser(u => u.Username == username) ?? throw new AppException("User not found");
            Guid.TryParse(guid, out var linkId);
            return await ConfirmReset(user.Id, guid != null && user.Otp == guid && user.OtpExpiry > DateTime.Now || await UseLink(user.Id, linkId, "ResetPassword"));
        }

        /// <summary>
        /// Link-only variant that consumes the link and confirms the reset in one step.
        /// </summary>
        public async Task<string> ResetPasswordLink(Guid userId, Guid linkId) => await ConfirmReset(userId, await UseLink(userId, linkId, "ResetPassword"));

        /// <summary>
        /// Second step after ConfirmReset: only a user with ResetConfirmed set gets the new hash.
        /// The flag is cleared in the same save, so one confirmation allows one change. A null
        /// password matches no user and throws just like an unconfirmed reset.
        /// </summary>
        public async Task<AuthResponseDTO> ChangePassword(string username, string password) => Authenticate(
            await Change<User>(u => u.Username == username && u.ResetConfirmed && password != null, u => (u.PasswordHash, u.ResetConfirmed) = (SecurityHelper.HashPassword(password), false))
            ?? throw new AppException("Reset not confirmed"));

        /// <summary>
        /// Looks the link up by id only to learn its owner, then delegates to the overload, which
        /// checks type, expiry and prior use. Any failure, including an id that is not a Guid,
        /// yields the "no longer valid" text.
        /// </summary>
        public async Task<string> ActivateAccountUsingLink(string guid) =>
            Guid.TryParse(guid, out var id) && await _context.Set<Link>().FindAsync(id) is Link link && await ActivateAccountUsingLink(link.UserId, id)
            ? "User account activated successfully proceed to login!" : "The Link is no longer valid";

        /// <summary>
        /// UseLink runs first, so the link is marked consumed and saved before the user is
        /// activated; &amp;&amp; skips activation when the link fails.
        /// </summary>
        public async Task<bool> ActivateAccountUsingLink(Guid userId, Guid linkId) => await UseLink(userId, linkId, "registrationactivation") && await ToggleUserStatus(userId, true);

        /// <summary>
        /// The role strings pass through unchanged into User.Role and later into the token's role
        /// claim.
        /// </summary>
        public Task<ManageUserDTO> AddInstitutionUser(AddInstitutionUserDTO dto, string ip) => AddUser(dto, "3", ip);

        public Task<ManageUserDTO> AddTellerBankUser(AddTellerPersonDTO dto, string ip) => AddUser(dto, "4", ip);

        /// <summary>
        /// allUsers or a null status switches off the active filter, and isInstitutionUsersOnly
        /// keeps only users whose person has an institution. For example, status false with
        /// allUsers false returns only inactive users.
        /// </summary>
        public Task<IEnumerable<ManageUserDTO>> GetUsers(bool? status, bool isInstitutionUsersOnly, bool allUsers) =>
            Users(u => (allUsers || status == null || u.Active == status) && (!isInstitutionUsersOnly || u.Person.InstitutionId != null));

        public Task<IEnumerable<ManageUserDTO>> GetInstitutionUsers(Guid institutionId) => Users(u => u.Person.InstitutionId == institutionId);

        public Task<IEnumerable<ManageUserDTO>> GetVerificationRequests() => Users(u => u.Person.OnboardingStatus == OnboardingStatus.AwaitingVerification);

        /// <summary>
        /// Loads the full verification request list and counts it in memory.
        /// </summary>
        public async Task<long> GetUsersAwaitingVerificationCount() => (await GetVerificationRequests()).LongCount();

        /// <summary>
        /// Returns false only when no user has that id.
        /// </summary>
        public async Task<bool> ToggleUserStatus(Guid userId, bool status) => await Change<User>(u => u.Id == userId, u => u.Active = status) != null;

        public async Task<bool> UpdateOnboardingStatus(Guid personId, OnboardingStatus status) => await Change<Person>(p => p.Id == personId, p => p.OnboardingStatus = status) != null;

        /// <summary>
        /// true approves and false rejects. The person is then emailed the resulting status name,
        /// e.g. "Your verification was Approved.". When the person is not found, the method returns
        /// false and sends no message.
        /// </summary>
        public async Task<bool> ApproveRejectVerificationRequest(Guid bursarPersonId, bool status) =>
            await Change<Person>(p => p.Id == bursarPersonId, p => p.OnboardingStatus = status ? OnboardingStatus.Approved : OnboardingStatus.Rejected) is Person person
            && await Send(person, false, $"Your verification was {person.OnboardingStatus}.");

        /// <summary>
        /// The left side of the tuple assignment runs first, so Adapt copies the DTO onto the
        /// tracked person before Save writes the file. The route and AwaitingVerification are then
        /// set, and Change saves them. No file is written when no person matches.
        /// </summary>
        public async Task<bool> UploadPersonDocument(PersonVerificationDTO dto, string path, string route) => await Change<Person>(p => p.Id == dto.PersonId,
            p => (dto.Adapt(p).DocumentRoute, p.OnboardingStatus) = (Save(dto.Document, path, route), OnboardingStatus.AwaitingVerification)) != null;

        /// <summary>
        /// Same pattern for institution documents, with no status change.
        /// </summary>
        public async Task<bool> UpdateInstitutionSignUp(InstitutionVerificationDTO dto, string path, string route) => await Change<Institution>(i => i.Id == dto.InstitutionId,
            i => dto.Adapt(i).DocumentRoute = Save(dto.Document, path, route)) != null;

        /// <summary>
        /// Stores the upload under a fresh Guid name that keeps only the original extension,
        /// creating the folder if needed. Returns route combined with that name rather than the
        /// disk path.
        /// </summary>
        private static string Save(IFormFile file, string path, string route)
        {
            var name = Guid.NewGuid() + Path.GetExtension(file.FileName);
            using var stream = File.Create(Path.Combine(Directory.CreateDirectory(path).FullName, name));
            file.CopyTo(stream);
            return Path.Combine(route, name);
        }

        /// <summary>
        /// Person is included because SendOtp and SendLink read its phone and email.
        /// </summary>
        private Task<User> FindUser(Expression<Func<User, bool>> filter) => _context.Set<User>().Include(u => u.Person).FirstOrDefaultAsync(filter);

        /// <summary>
        /// The projection to ManageUserDTO runs inside the query, so no User entities are loaded or
        /// tracked.
        /// </summary>
        private async Task<IEnumerable<ManageUserDTO>> Users(Expression<Func<User, bool>> filter) => await _context.Set<User>().Where(filter).ProjectToType<ManageUserDTO>().ToListAsync();

        /// <summary>
        /// Shared load, mutate and save step that returns the changed entity, or null when nothing
        /// matched and nothing was saved. SaveChangesAsync also writes any other changes pending on
        /// the context.
        /// </summary>
        private async Task<T> Change<T>(Expression<Func<T, bool>> filter, Action<T> change) where T : class
        {
            var entity = await _context.Set<T>().FirstOrDefaultAsync(filter);
            if (entity != null)
            {
                change(entity);
                await _context.SaveChangesAsync();
            }

            return entity;
        }

        /// <summary>
        /// Rejects an email or phone that any person already uses, then tracks a new user whose
        /// username is the email. Nothing is saved here.
        /// </summary>
        private async Task<User> NewUser(NewUserDTO dto, string role)
        {
            if (await _context.Set<Person>().AnyAsync(p => p.Email == dto.Email || p.PhoneNumber == dto.PhoneNumber))
            {
                throw new AppException("Email or phone already used");
            }

            return _context.Add(new User { Person = dto.Adapt<Person>(), Username = dto.Email, PasswordHash = SecurityHelper.HashPassword(dto.Password), Role = role }).Entity;
        }

        /// <summary>
        /// The audit record carries a null user id and the caller's ip. The new user gets a
        /// registrationactivation link, which ActivateAccountUsingLink later consumes.
        /// </summary>
        private async Task<ManageUserDTO> AddUser(NewUserDTO dto, string role, string ip)
        {
            var user = await NewUser(dto, role);
            _context.Record(null, ip, "Added user " + dto.Email);
            await SendLink(user, "registrationactivation");
            return user.Adapt<ManageUserDTO>();
        }

        /// <summary>
        /// On a match, one save activates the user and clears Otp, so a code works once; when
        /// nothing matches, it throws "Invalid code".
        /// </summary>
        private async Task<AuthResponseDTO> Verify(Expression<Func<User, bool>> filter) => Authenticate(await Change(filter, u => (u.Active, u.Otp) = (true, null)) ?? throw new AppException("Invalid code"));

        /// <summary>
        /// When valid and the user exists, sets ResetConfirmed and clears Otp so ChangePassword can
        /// proceed; every other case throws.
        /// </summary>
        private async Task<string> ConfirmReset(Guid userId, bool valid) => valid && await Change<User>(u => u.Id == userId, u => (u.ResetConfirmed, u.Otp) = (true, null)) != null
            ? "Reset confirmed" : throw new AppException("Invalid code or link");

        /// <summary>
        /// The new code replaces any earlier one and expires ten minutes from now in local time,
        /// matching the DateTime.Now checks in the verify filters.
        /// </summary>
        private Task<bool> SendOtp(User user, bool sms)
        {
            (user.Otp, user.OtpExpiry) = (SecurityHelper.NewOtp(), DateTime.Now.AddMinutes(10));
            return Send(user.Person, sms, $"Your code is {user.Otp}.");
        }

        private Task<bool> SendLink(User user, string type)
        {
            // ExpirationDate is today plus two days, and UseLink accepts it while it is today or
            // later. A link sent on day 1 therefore works through all of day 3. Links go by email,
            // never by SMS.
            var link = _context.Add(new Link { UserId = user.Id, LinkType = type, ExpirationDate = DateTime.Today.AddDays(2) }).Entity;
            return Send(user.Person, false, $"Your link: {_appSettings.AppUrl}/api/Link/Link?linkid={link.Id}");
        }

        /// <summary>
        /// Only enqueues the message; a true result means it was queued, not delivered.
        /// </summary>
        private async Task<bool> Send(Person person, bool sms, string message)
        {
            await _queue.CommitToQueueAsync(sms ? QueueType.SMSNotification : QueueType.EmailNotification, sms ? person.PhoneNumber : person.Email, person.Id, message);
            return true;
        }

        /// <summary>
        /// A link passes only if id, owner and type match, Consummed is 0 and ExpirationDate is
        /// today or later. It is then set to 1 and saved, so a second use fails.
        /// </summary>
        private async Task<bool> UseLink(Guid userId, Guid linkId, string type) =>
            await Change<Link>(l => l.Id == linkId && l.UserId == userId && l.LinkType == type && l.Consummed == 0 && l.ExpirationDate >= DateTime.Today, l => l.Consummed = 1) != null;

        /// <summary>
        /// The token carries id and role claims, is signed with HMAC-SHA256 over the ASCII bytes of
        /// Secret and expires one UTC day after issue. Person is loaded separately to fill in the
        /// name and institution.
        /// </summary>
        private AuthResponseDTO Authenticate(User user)
        {
            var key = new SymmetricSecurityKey(Encoding.ASCII.GetBytes(_appSettings.Secret));
            var token = new JwtSecurityToken(claims: new[] { new Claim("id", user.Id.ToString()), new Claim("role", user.Role) }, expires: DateTime.UtcNow.AddDays(1), signingCredentials: new(key, SecurityAlgorithms.HmacSha256));
            var person = _context.Set<Person>().Find(user.PersonId);
            return new AuthResponseDTO { Token = new JwtSecurityTokenHandler().WriteToken(token), UserId = user.Id, PersonId = person.Id, Role = user.Role, Name = person.FirstName + " " + person.LastName, InstitutionId = person.InstitutionId };
        }
    }
}
