/*
 * Checks reporting totals against three portal payments created before each test. xUnit builds a
 * new instance per test, so the constructor seeds a fresh school under a random eight-character
 * tag. InitializeAsync then signs in, adds a second department with its own 10000 fee, and opens
 * three invoices, paying the first two through the gateway. Each report call goes through Report,
 * which reduces the response to its total amount and count, so every expected pair can be traced
 * from those payments and the seeded 2000 fee split.
 */
namespace ValdaTor.Tests
{
    using PayStackDotNetSDK;
    using PayStackDotNetSDK.Models.Inits;

    public class ReportTests : IClassFixture<AppFactory>, IAsyncLifetime
    {
        private readonly AppFactory _app;
        private readonly School _school;
        /// <summary>
        /// Id of the second department created in InitializeAsync; invoices 2 and 3 belong to it.
        /// </summary>
        private long _chemistry;
        private HttpClient _client;

        public ReportTests(AppFactory app)
        {
            _app = app;
            _school = app.SeedSchool(Guid.NewGuid().ToString("N")[..8]);
        }

        [Fact]
        public async Task InflowReportsSumPaidPayments()
        {
            var id = "?institutionId=" + _school.Institution.Id;
            // Of the two invoices in the second department only invoice 2 is paid, so the report
            // shows 10000 from one payment; invoice 3 is unpaid.
            Assert.Equal((10000m, 1), await Report($"CollectionReportBy{id}&departmentId={_chemistry}"));
            Assert.Equal((20000m, 2), await Report("DailyCollectionReport" + id));
            // Starting the range tomorrow excludes today's payments, which gives zero.
            Assert.Equal((0m, 0), await Report($"CollectionReportByDateRange{id}&DateFrom={DateTime.Today.AddDays(1):yyyy-MM-dd}"));
            Assert.Equal("20000", await _client.GetStringAsync("/api/Reporting/TotalCollectionSumByInstitution" + id));
            Assert.Equal(401, (int)(await _app.CreateClient().GetAsync("/api/Reporting/TotalCollectionSumByInstitution" + id)).StatusCode);
        }

        [Fact]
        public async Task OutflowReportsSumSplits()
        {
            var (id, session) = ("?institutionId=" + _school.Institution.Id, "&sessionId=" + _school.Session.Id);
            // Each paid 10000 payment sends 8000 to the primary account after the 2000 split, so
            // two paid payments give 16000.
            Assert.Equal((16000m, 2), await Report($"GetPaymentByCollectionByPrimaryVendor{id}&collectionId={_school.Collection.Id}"));
            // The 2000 split to the secondary account, counted once per paid payment.
            Assert.Equal((4000m, 2), await Report($"GetBankOutflowBySecondaryBeneficiaries{id}&bankId={_school.Bank.Id}{session}"));
            // Only invoice 2 is both paid and in the second department, which gives one 2000
            // split.
            Assert.Equal((2000m, 1), await Report($"GetPaymentByOutflowDepartment?vendorId={_school.SecondaryAccount.VendorId}{session}&departmentId={_chemistry}"));
            // The outflow sum equals the secondary splits, 2 × 2000, not the primary share.
            Assert.Equal("4000", await _client.GetStringAsync("/api/Reporting/ResolveTotalCollectionOutflowSum" + id));
        }

        [Fact]
        public async Task PaidSwitchPicksPaidOrUnpaidInvoices()
        {
            var query = $"GetPaymentByCollectionSession?institutionId={_school.Institution.Id}&collectionId={_school.Collection.Id}&sessionId={_school.Session.Id}&isInvoicdPaid=";
            // true counts the two paid invoices; false finds only invoice 3, unpaid at 10000.
            Assert.Equal((20000m, 2), await Report(query + "true"));
            Assert.Equal((10000m, 1), await Report(query + "false"));
        }

        public async Task InitializeAsync()
        {
            _client = await _app.SignIn();
            _chemistry = _app.Db(db =>
            {
                // Reuses the faculty and department of the seeded one, so it differs only in its
                // own row and id.
                var chemistry = new InstitutionDepartment { InstitutionFacultyId = _school.Department.InstitutionFacultyId, DepartmentId = _school.Department.DepartmentId };
                // This fee row for the new department lets the portal price invoices raised
                // against it at 10000.
                db.Add(new CollectionDetail { CollectionId = _school.Collection.Id, LevelId = _school.Level.Id, ProgrammeId = _school.Programme.Id, InstitutionDepartment = chemistry, Amount = 10000 });
                db.SaveChanges();
                return chemistry.Id;
            });
            var client = _app.PortalClient(_school.ApiAccess.ApiKey, _school.Collection.CollectionKey);
            // Department 0 makes Student fall back to the seeded department.
            foreach (var (invoice, department) in new[] { ("1", 0), ("2", _chemistry), ("3", _chemistry) })
            {
                // Invoice numbers end with the school's API key so they stay distinct across the
                // schools seeded in the shared fixture.
                var page = await (await client.PostAsJsonAsync("/api/Kulpaypayment/Gateway", _school.Student(invoice + _school.ApiAccess.ApiKey, department))).Content.ReadFromJsonAsync<PaymentSkinDTO>();
                // Invoice 3 stays unpaid so the reports have an unpaid row.
                if (invoice != "3")
                {
                    var init = new { Gateway = "paystack", Reference = page.Payment.SystemReference };
                    var reference = (await (await client.PostAsJsonAsync("/api/PaymentGateway/InitializeTransaction", init)).Content.ReadFromJsonAsync<Transaction>()).Reference;
                    PayStackApi.MarkPaid(reference);
                    // Validation after MarkPaid records the payment as paid and writes its splits.
                    await client.PostAsync("/api/Kulpaypayment/ValidatePaymentBySwitchReference?gatewayReference=" + reference, null);
                }
            }
        }

        /// <summary>
        /// There is nothing to release; the seeded rows stay in the fixture's database.
        /// </summary>
        public Task DisposeAsync() => Task.CompletedTask;

        /// <summary>
        /// Fetches a report header and returns just its total amount and count.
        /// </summary>
        private async Task<(decimal, int)> Report(string action)
        {
            var report = await _client.GetFromJsonAsync<CollectionReportHeader>("/api/Reporting/" + action);
            return (report.TotalAmount, report.TotalCount);
        }
    }
}
