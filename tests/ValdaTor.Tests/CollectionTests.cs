/*
 * Drives the collection endpoints over HTTP, signing in through the shared AppFactory fixture and
 * seeding schools whose tags all differ. The first test covers creating a collection, refusing a
 * duplicate or empty body, lookups, an update that leaves the key alone, and the X-Pagination
 * header. The second covers fee details, fee splits with deactivation, and payment platforms. The
 * third writes student payments and splits straight into the database and checks the dashboard
 * sums against them. Assertions count rows per institution, so the distinct tags keep tests that
 * share the fixture apart.
 */
namespace ValdaTor.Tests
{
    public class CollectionTests : IClassFixture<AppFactory>
    {
        private const string Api = "/api/Collection/";
        private readonly AppFactory _app;

        public CollectionTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public async Task CreateReadUpdateAndPage()
        {
            var (s, c) = (_app.SeedSchool("c1"), await _app.SignIn());
            var dto = new CreateCollectionDTO { InstitutionId = s.Institution.Id, SessionId = s.Session.Id, Name = "Hostel" };
            var made = await (await c.PostAsJsonAsync(Api + "CreateCollection", dto)).Content.ReadFromJsonAsync<CollectionDTO>();
            // A repeat of the same name, institution and session is refused with 400. The bare
            // object on the next line is refused because its fields are missing.
            Assert.Equal(400, (int)(await c.PostAsJsonAsync(Api + "CreateCollection", dto)).StatusCode);
            Assert.Equal(400, (int)(await c.PostAsJsonAsync(Api + "CreateCollection", new { })).StatusCode);
            var (key, q) = (made.CollectionKey, "&InstitutionId=" + s.Institution.Id);
            Assert.Equal(key, (await c.GetFromJsonAsync<CollectionDTO>(Api + "GetByCollectionName?collectionName=Hostel" + q)).CollectionKey);
            // Two: the School Fees collection that School seeds, plus Hostel.
            Assert.Equal(2, (await c.GetFromJsonAsync<CollectionDTOAlt[]>(Api + "GetByInstitutionId?" + q)).Length);
            (made.Name, made.CollectionKey) = ("Hostel Fees", null);
            await c.PutAsJsonAsync(Api + "UpdateCollection", made);
            var read = await c.GetFromJsonAsync<CollectionDTO>(Api + "GetByCollectionId?collectionId=" + made.Id);
            Assert.Equal(("Hostel Fees", key), (read.Name, read.CollectionKey));
            // With two collections and one per page the header reports two pages. The check below
            // is a raw substring, so the header JSON must keep that property order and no spaces.
            var page = await c.GetAsync(Api + "ListInstitutionCollection?PageSize=1" + q);
            Assert.Contains("\"TotalPages\":2,\"PageSize\":1", page.Headers.GetValues("X-Pagination").Single());
        }

        [Fact]
        public async Task DetailsSplitsAndPlatforms()
        {
            var (s, c) = (_app.SeedSchool("s1"), await _app.SignIn());
            var id = s.Collection.Id;
            // Amount 5 is arbitrary; only the success status is checked.
            var detail = new CreateCollectionDetailDTO { CollectionId = id, InstitutionDepartmentId = s.Department.Id, Amount = 5 };
            (await c.PostAsJsonAsync("/api/CollectionDetail/CreateApplyCollection", detail)).EnsureSuccessStatusCode();
            var split = new CreateCollectionFeeSplitDTO { CollectionId = id, VendorBankDetailId = s.PrimaryAccount.Id, Amount = 1 };
            // Posting the same split twice creates two separate rows, and their ids come back in
            // order.
            var added = await (await c.PostAsJsonAsync("/api/CollectionFeeSplit/CreateCollectionFeeSplit", new[] { split, split })).Content.ReadFromJsonAsync<NameDTO[]>();
            await c.DeleteAsync("/api/CollectionFeeSplit/DeactivateCollectionFeeSplit?collectionFeeSplitId=" + added[0].Id);
            var active = await c.GetFromJsonAsync<NameDTO[]>("/api/CollectionFeeSplit/GetCollectionFeeSplitByCollectionId?CollectionId=" + id);
            // Deactivating the first leaves the seeded split and the second added one, in that
            // order.
            Assert.Equal(new[] { s.Split.Id, added[1].Id }, active.Select(x => x.Id));
            await c.PostAsJsonAsync("/api/CollectionPlatform/Post", new CreateCollectionPlatformDTO { CollectionId = id, PaymentGatewayId = s.Gateway.Id });
            var platforms = await c.GetFromJsonAsync<CollectionPlatformDTO[]>("/api/CollectionPlatform/GetByCollectionPlatformByCollectionId?CollectionId=" + id);
            // Two Paystack entries: the platform seeded by School and the one just posted for the
            // same gateway.
            Assert.Equal(new[] { "Paystack", "Paystack" }, platforms.Select(p => p.PaymentGatewayName));
        }

        [Fact]
        public async Task DashboardSumsPaidPaymentsAndOutflow()
        {
            // d2 gets no payments and serves as the empty case.
            var (s, empty, client) = (_app.SeedSchool("d1"), _app.SeedSchool("d2"), await _app.SignIn());
            // last is the final day of the previous month: subtracting today's day number steps
            // back past the 1st, so 15 March becomes the last day of February.
            var (now, last) = (DateTime.Now, DateTime.Now.AddDays(-DateTime.Now.Day));
            _app.Db(db =>
            {
                // Only amounts above 1 count as paid, so Pay(1, now) is the unpaid row that each
                // sum must skip.
                StudentPayment Pay(int amount, DateTime date) => new() { CollectionId = s.Collection.Id, InstitutionDepartmentId = s.Department.Id, ProgrammeId = s.Programme.Id, SessionId = s.Session.Id, Amount = amount, IsPaid = amount > 1, DatePaid = date };
                var paid = Pay(9, now);
                // paid is saved only through the splits' StudentPayment navigation. Its 2 goes to
                // the secondary account and its 7 to the primary account.
                db.AddRange(Pay(1, now), Pay(4, last), new PaymentSplit { StudentPayment = paid, VendorBankDetailId = s.SecondaryAccount.Id, Amount = 2, Date = now });
                db.Add(new PaymentSplit { StudentPayment = paid, VendorBankDetailId = s.PrimaryAccount.Id, Amount = 7, Date = now });
                return db.SaveChanges();
            });
            // Expected prefixes, traced: by session 9 + 4 = 13 (the 1 is unpaid); by department up
            // to last, only the 4; inflow is 9 this month and 4 last month; outflow counts the 2
            // to the secondary account but not the 7 to the primary; the monthly chart totals the
            // year, so in January last month falls in the previous year and only 9 remains.
            foreach (var (school, action, json) in new[]
            {
                (s, "CollectionChartBySession?", "[{'label':'School Fees','amount':13}]"),
                (s, $"CollectionChartByDepartment?DateTo={last:yyyy-MM-dd}", "[{'label':'Physics','amount':4}]"),
                (s, "GetMonthlyInfloAmount?", "{'currentMonth':9,'lastMonth':4}"),
                (s, "GetMonthlyOutflowAmount?", "{'currentMonth':2,"),
                (s, "GetMonthlyCollectionChart?", $"{{'total':{(last.Year == now.Year ? 13 : 9)},"),
                (empty, "GetMonthlyCollectionChart?", "{'total':0,"),
            })
            {
                // Actions ending in ? leave an empty pair before &institutionId, which the query
                // parser ignores.
                var url = $"{Api}{action}&institutionId={school.Institution.Id}&sessionId={school.Session.Id}";
                // Double quotes become single so the response can be matched against the compact
                // literals. Only a prefix is compared, so later fields go unchecked.
                Assert.StartsWith(json, (await client.GetStringAsync(url)).Replace('"', '\''));
                // The client from CreateClient is not signed in, and every action must answer it
                // with 401.
                Assert.Equal(401, (int)(await _app.CreateClient().GetAsync(url)).StatusCode);
            }
        }
    }
}
