/*
 * Integration tests of account flows against the running API. The first signs a school up, checks
 * that a repeat sign-up is refused and asks for email verification. It then runs the notification
 * job directly so the pending mails land in the factory's mail folder, reads the OTP from the
 * database, confirms the email and signs in. The second checks that a password change needs a
 * confirmed reset OTP, and that the old password then stops working.
 */
namespace ValdaTor.Tests
{
    using System.IO;
    using Microsoft.Extensions.DependencyInjection;
    using ValdaTor.Logic.CronJob;

    public class AccountTests : IClassFixture<AppFactory>
    {
        private readonly AppFactory _app;

        public AccountTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public async Task SignUpVerifiedByEmailCodeSignsIn()
        {
            var signUp = new SignUpDTO { InstitutionName = "Acme", InstitutionTypeId = 1, StateId = 1, FirstName = "Ada", LastName = "Obi", Email = "ada@mail.example", PhoneNumber = "0801", Password = "Ada@1234" };
            var validation = await Post<ValidationTypeDTO>("SchoolSignUp", signUp);
            // The same sign-up sent a second time must be refused.
            Assert.Equal(HttpStatusCode.BadRequest, (await Post("SchoolSignUp", signUp)).StatusCode);
            validation.ValidationType = "Email";
            await Post("AccountVerificationType", validation);
            await Post("TestQueue");
            // The job runs in its own DI scope and is waited on for up to 60 seconds, so the mails
            // are written before the folder is read.
            _app.Use(sp => ActivatorUtilities.CreateInstance<NotificationJob>(sp).SendPendingAsync().Wait(60000));
            var mails = Directory.GetFiles(Path.Combine(_app.Folder, "mails")).Select(File.ReadAllText);
            var otp = _app.Db(db => db.Set<User>().Find(validation.UserId).Otp);
            // The OTP is read from the database rather than parsed from a mail, then matched
            // against the mail text.
            Assert.Contains(mails, m => m.Contains(otp));
            Assert.Contains(mails, m => m.Contains("test.user@mail.example"));

            Assert.Equal("2", (await Post<AuthResponseDTO>("AccountVerificationByEmail", new EmailVerificationDTO { Email = signUp.Email, Otp = otp })).Role);
            await _app.SignIn(signUp.Email, signUp.Password);
        }

        [Fact]
        public async Task PasswordChangesAfterConfirmedReset()
        {
            var bursar = _app.SeedSchool("rs").Bursar;
            var change = $"ChangePassword?username={bursar.Username}&password=New@1234";
            // Before any reset the change is refused.
            Assert.Equal(HttpStatusCode.BadRequest, (await Post(change)).StatusCode);
            Assert.True(await Post<bool>("ResetPassword?phoneNumber=0800rs"));
            var otp = _app.Db(db => db.Set<User>().Find(bursar.Id).Otp);
            (await Post($"EnterOtpForChangePassword?username={bursar.Username}&guid={otp}")).EnsureSuccessStatusCode();
            (await Post(change)).EnsureSuccessStatusCode();
            // Login with the old password must now give NotFound.
            Assert.Equal(HttpStatusCode.NotFound, (await _app.Login(bursar.Username, School.BursarPassword)).StatusCode);
            await _app.SignIn(bursar.Username, "New@1234");
        }

        /// <summary>
        /// The client carries no bearer token, so each action here runs unauthenticated.
        /// </summary>
        private Task<HttpResponseMessage> Post(string action, object body = null) => _app.CreateClient().PostAsJsonAsync("/api/Account/" + action, body);

        private async Task<T> Post<T>(string action, object body = null) => await (await Post(action, body)).Content.ReadFromJsonAsync<T>();
    }
}
