/*
 * Follows merchant onboarding through the API. The first test uploads one form as both person and
 * institution verification, and sees one account waiting. It is refused an API key with 404,
 * approves the bursar through an encrypted header, then sends the key and validates the active key
 * read from the database. The second test has the bursar add a user, activates that user by link,
 * shows the link cannot be used again, and renames the user's person record.
 */
namespace ValdaTor.Tests
{
    public class VerificationTests : IClassFixture<AppFactory>
    {
        private readonly AppFactory _app;

        public VerificationTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public async Task UploadsAwaitApprovalBeforeApiKey()
        {
            var school = _app.SeedSchool("vd");
            var admin = await _app.SignIn();
            // One multipart form carries the fields for both verification calls; a 1-byte document
            // is enough for the upload.
            var form = new MultipartFormDataContent { { new ByteArrayContent(new byte[1]), "Document", "id.pdf" }, { new StringContent("NIN"), "DocumentType" }, { new StringContent("1"), "DocumentNumber" },
                { new StringContent(school.Bursar.PersonId.ToString()), "PersonId" }, { new StringContent(school.Institution.Id.ToString()), "InstitutionId" }, { new StringContent("RC1"), "RegistrationNumber" } };
            Assert.True(await (await admin.PostAsync("/api/Account/PersonVerification", form)).Content.ReadFromJsonAsync<bool>());
            Assert.True(await (await admin.PostAsync("/api/Account/InstitutionVerification", form)).Content.ReadFromJsonAsync<bool>());
            var count = "/api/Account/GetUsersAwaitingVerificationCount";
            // Both uploads belong to one bursar, and the count is 1.
            Assert.Equal(1, await admin.GetFromJsonAsync<long>(count));
            var send = $"/api/ApiConfiguration/SendApiKey?InstitutionId={school.Institution.Id}";
            var emails = new[] { "it@mail.example" };
            // Before approval no key can be sent, and the call answers 404.
            Assert.Equal(HttpStatusCode.NotFound, (await admin.PostAsJsonAsync(send, emails)).StatusCode);

            var action = new HttpRequestMessage(HttpMethod.Post, "/api/Account/MerchantVerificationAction");
            // The approval is read from the encryptedpayload header, which the fixture encrypts,
            // not from the body.
            action.Headers.Add("encryptedpayload", _app.Encrypt(new { bursarPersonId = school.Bursar.PersonId, status = true }));
            Assert.True(await (await admin.SendAsync(action)).Content.ReadFromJsonAsync<bool>());
            // Approval brings the waiting count down to 0.
            Assert.Equal(0, await admin.GetFromJsonAsync<long>(count));
            (await admin.PostAsJsonAsync(send, emails)).EnsureSuccessStatusCode();
            // Single fails unless exactly one active key exists for the institution after sending.
            var key = _app.Db(db => db.Set<ApiAccess>().Single(a => a.Active && a.InstitutionId == school.Institution.Id).ApiKey);
            (await admin.GetAsync("/api/Kulpaypayment/ValidateApiAccessKey?keyValue=" + key)).EnsureSuccessStatusCode();
        }

        [Fact]
        public async Task AddedUserActivatesByLinkOnce()
        {
            var school = _app.SeedSchool("vu");
            var bursar = await _app.SignIn(school.Bursar.Username, School.BursarPassword);
            var user = new AddInstitutionUserDTO { InstitutionId = school.Institution.Id, FirstName = "Cy", LastName = "Ade", Email = "cy@mail.example", PhoneNumber = "0802", Password = "Cy@12345" };
            var added = await (await bursar.PostAsJsonAsync("/api/Account/AddOtherInstitutionUser", user)).Content.ReadFromJsonAsync<ManageUserDTO>();
            // The activation link id is taken from the Link row stored for the new user.
            var link = _app.Db(db => db.Set<Link>().Single(l => l.UserId == added.Id).Id);
            (await bursar.PostAsync($"/api/Link/Link?linkid={link}", null)).EnsureSuccessStatusCode();
            // Signing in as the new user proves the link activated the account.
            await _app.SignIn(user.Email, user.Password);
            // Reusing the same link is refused with this message.
            Assert.Equal("The Link is no longer valid", await (await bursar.PostAsync($"/api/Account/ActivateAccountByLink?guid={link}", null)).Content.ReadAsStringAsync());

            var person = new PersonDTO { Id = added.PersonId, FirstName = "Cyril", LastName = "Ade", Email = user.Email, PhoneNumber = "0802" };
            (await bursar.PutAsJsonAsync("/api/Person/UpdatePerson", person)).EnsureSuccessStatusCode();
            var users = await bursar.GetFromJsonAsync<ManageUserDTO[]>($"/api/Account/ManageInstitutionUsers?InstitutionId={school.Institution.Id}");
            // The list reflects the new first name.
            Assert.Contains(users, u => u.Id == added.Id && u.PersonFirstName == "Cyril");
        }
    }
}
