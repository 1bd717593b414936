/*
 * Admin-side tests of catalogue endpoints, signing in as the factory's default admin. One test
 * creates, renames and lists each simple named catalogue. One attaches faculties and departments
 * to a seeded school and checks the status toggles. One checks bank account details and the inflow
 * and outflow bank lists.
 */
namespace ValdaTor.Tests
{
    public class CatalogueTests : IClassFixture<AppFactory>
    {
        private readonly AppFactory _app;

        public CatalogueTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public async Task Catalogue()
        {
            var client = await _app.SignIn();
            // Each route must accept a NameDTO on Post, rename it by PUT to its id and list it at
            // the base route.
            foreach (var route in new[] { "Faculty", "Department", "Level", "Session", "Bank" })
            {
                var added = await Post<NameDTO>(client, $"/api/{route}/Post", new NameDTO { Name = "A" });
                await client.PutAsJsonAsync($"/api/{route}/{added.Id}", new NameDTO { Name = "B" });
                Assert.Contains(await client.GetFromJsonAsync<NameDTO[]>($"/api/{route}"), x => x.Id == added.Id && x.Name == "B");
            }

            // A programme posted without a name must be rejected.
            Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/api/Programme/Post", new NameDTO())).StatusCode);
        }

        [Fact]
        public async Task InstitutionStructure()
        {
            var school = _app.SeedSchool("cat1");
            var id = school.Institution.Id;
            var client = await _app.SignIn();
            var arts = await Post<NameDTO>(client, "/api/Faculty/Post", new NameDTO { Name = "Arts" });
            // The seeded school's own faculty is posted again alongside Arts, so the response is
            // searched by name for Arts.
            var faculties = await Post<InstitutionFacultyDTO[]>(client, "/api/Faculty/PostInstitutionFaculty", new AddInstitutionFacultyDTO { InstitutionId = id, FacultyIds = new() { arts.Id, school.Department.InstitutionFaculty.FacultyId } });
            var faculty = faculties.Single(f => f.FacultyName == "Arts");
            var department = (await Post<InstitutionDepartmentDTO[]>(client, "/api/Department/PostInstitutionDepartment", new AddInstitutionDepartmentDTO { InstitutionFacultyId = faculty.Id, DepartmentIds = new() { school.Department.DepartmentId } })).Single();
            await client.PostAsync($"/api/Faculty/ToggleInstitutionFacultyStatus?InstitutionFacultyId={faculty.Id}&status=false", null);
            // On the Department route the toggle keeps the name ToggleInstitutionFacultyStatus but
            // takes InstitutionDepartmentId.
            await client.PostAsync($"/api/Department/ToggleInstitutionFacultyStatus?InstitutionDepartmentId={department.Id}&status=false", null);
            // With Arts turned off, the only active faculty left must be Science.
            Assert.Equal("Science", (await client.GetFromJsonAsync<InstitutionFacultyDTO[]>($"/api/Faculty/GetInstitutionFaculty?InstitutionId={id}&status=true")).Single().FacultyName);
            // The disabled department leaves no active department under Arts.
            Assert.Empty(await client.GetFromJsonAsync<InstitutionDepartmentDTO[]>($"/api/Department/GetInstitutionFaculty?institutionFacultyId={faculty.Id}&status=true"));
        }

        [Fact]
        public async Task Banks()
        {
            var school = _app.SeedSchool("cat2");
            var client = await _app.SignIn();
            var account = new NorvetiaAccountDTO { BankId = school.Bank.Id, AccountNumber = "1", AccountName = "N" };
            Assert.Equal("Test Bank", (await Post<NorvetiaAccountDTO>(client, "/api/Bank/AddAccountDetails", account)).BankName);
            // A second account at a new bank is written straight to the database, so no Paystack
            // subaccount is created for it.
            _app.Db(db => db.Add(new VendorBankDetail { VendorId = school.PrimaryAccount.VendorId, Bank = new Bank { Name = "Zenith" } }).Context.SaveChanges());
            var query = "?institutionId=" + school.Institution.Id;
            // GetInflowBanks must return two banks here, while OutflowBankList still returns only
            // Test Bank.
            Assert.Equal(2, (await client.GetFromJsonAsync<BankDTO[]>("/api/Bank/GetInflowBanks" + query)).Length);
            Assert.Equal("Test Bank", (await client.GetFromJsonAsync<BankDTO[]>("/api/Bank/OutflowBankList" + query)).Single().Name);
        }

        private static async Task<T> Post<T>(HttpClient client, string url, object body) => await (await client.PostAsJsonAsync(url, body)).Content.ReadFromJsonAsync<T>();
    }
}
