/*
 * Covers login and role-based access. The first test logs in as the fixture's admin, checks the
 * role and token, and confirms that bad credentials and an empty body are refused. The second
 * compares an anonymous client, which gets 401, with a user of role 4, which gets 403 on some
 * routes and 200 on others. The third reads the public state list and renames an institution type.
 */
namespace ValdaTor.Tests
{
    using ValdaTor.Logic.Helpers;

    public class SignInTests : IClassFixture<AppFactory>
    {
        private readonly AppFactory _app;

        public SignInTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public async Task LoginGivesTokenThatOpensRoleGuardedEndpoint()
        {
            var response = await _app.Login(AppFactory.AdminUsername, AppFactory.AdminPassword);
            var auth = await response.Content.ReadFromJsonAsync<AuthResponseDTO>();
            Assert.Equal("1", auth.Role);
            Assert.False(string.IsNullOrEmpty(auth.Token));

            var client = await _app.SignIn();
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/api/InstitutionType")).StatusCode);

            // A wrong password and an unknown user both give 404, so the reply does not tell them
            // apart.
            Assert.Equal(HttpStatusCode.NotFound, (await _app.Login(AppFactory.AdminUsername, "wrong")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await _app.Login("nobody", "x")).StatusCode);
            // A login post with no body returns this message as text.
            var noPayload = await _app.CreateClient().PostAsync("/api/Account/Login", null);
            Assert.Equal("No payload was found", await noPayload.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task RoleRulesAnswer401And403AndLeaveAnonymousOpen()
        {
            var anonymous = _app.CreateClient();
            Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.GetAsync("/api/InstitutionType")).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.GetAsync("/api/Programme")).StatusCode);
            // This lookup stays open while the rest of the controller needs sign-in.
            Assert.Equal(HttpStatusCode.OK, (await anonymous.GetAsync("/api/InstitutionType/GetInstituitionBy?StateId=1&InstituitionType=1")).StatusCode);

            // The user is inserted directly with a hashed password so it can log in through the
            // normal endpoint.
            _app.Db(db =>
            {
                var person = new Person { FirstName = "Teller", LastName = "User", Email = "teller@mail.example" };
                db.Add(new User { Person = person, Username = "teller@mail.example", PasswordHash = SecurityHelper.HashPassword("Teller@123"), Role = "4", Active = true });
                return db.SaveChanges();
            });
            var teller = await _app.SignIn("teller@mail.example", "Teller@123");
            // Signed in with role 4, the user is refused institution types but allowed to read
            // programmes.
            Assert.Equal(HttpStatusCode.Forbidden, (await teller.GetAsync("/api/InstitutionType")).StatusCode);
            Assert.Equal(HttpStatusCode.OK, (await teller.GetAsync("/api/Programme")).StatusCode);
            // Each request goes without a body, and the expected code depends only on who sends
            // it: 401 for anonymous, 403 for the teller.
            foreach (var (client, method, url) in new[] { (anonymous, "POST", "Department/Post"), (anonymous, "POST", "PaymentGateway/InitializeTransaction777"),
                (teller, "POST", "Account/MerchantVerificationAction"), (teller, "POST", "Account/ResolveOnboardingStatus"), (teller, "GET", "Account/GetVerificationRequests"),
                (teller, "PUT", "Vendor/UpdateVendorBankDetail"), (teller, "DELETE", "CollectionFeeSplit/DeactivateCollectionFeeSplit"), (teller, "POST", "PaymentGateway/createsubaccount") })
            {
                var status = (await client.SendAsync(new HttpRequestMessage(new HttpMethod(method), "/api/" + url))).StatusCode;
                Assert.Equal(client == anonymous ? HttpStatusCode.Unauthorized : HttpStatusCode.Forbidden, status);
            }
        }

        [Fact]
        public async Task StatesAndInstitutionTypes()
        {
            var states = await _app.CreateClient().GetFromJsonAsync<State[]>("/api/State/GetAllState");
            // The state list can be read without signing in and must include Lagos.
            Assert.Contains(states, s => s.Name == "Lagos");

            var client = await _app.SignIn();
            var types = await client.GetFromJsonAsync<InstitutionTypeDTO[]>("/api/InstitutionType");
            // Renames the first listed type and reads it back by id.
            var renamed = await client.PutAsJsonAsync($"/api/InstitutionType/{types[0].Id}", new InstitutionTypeDTO { Name = "Federal University" });
            renamed.EnsureSuccessStatusCode();
            Assert.Equal("Federal University", (await client.GetFromJsonAsync<InstitutionTypeDTO>($"/api/InstitutionType/{types[0].Id}")).Name);
            // An empty name is rejected with 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await client.PutAsJsonAsync($"/api/InstitutionType/{types[0].Id}", new InstitutionTypeDTO { Name = "" })).StatusCode);
        }
    }
}
