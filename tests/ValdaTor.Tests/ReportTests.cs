namespace ValdaTor.Tests
{
    using Microsoft.Extensions.DependencyInjection;
    using ValdaTor.Logic.Services.Interface;

    public class ReportTests : IClassFixture<AppFactory>
    {
        private readonly AppFactory _app;
        private readonly School _school;
        private readonly long _chemistry;

        public ReportTests(AppFactory app)
        {
            _app = app;
            _school = app.SeedSchool(Guid.NewGuid().ToString("N")[..8]);
            _chemistry = Pay();
        }

        [Fact]
        public async Task InflowReportsSumPaidPayments()
        {
            var id = _school.Institution.Id;
            Assert.Equal((10000m, 1), await Run(r => r.CollectionReportBy(default, id, 0, _chemistry, 0, default, default)));
            Assert.Equal((20000m, 2), await Run(r => r.DailyCollectionReport(id)));
            Assert.Equal((0m, 0), await Run(r => r.CollectionReportByDateRange(id, DateTime.Today.AddDays(1), default)));
            Assert.Equal(20000m, await Run(r => r.ResolveTotalCollectionSum(id, default)));
        }

        [Fact]
        public async Task OutflowReportsSumSplits()
        {
            var (id, session) = (_school.Institution.Id, _school.Session.Id);
            Assert.Equal((16000m, 2), await Run(r => r.GetPaymentByCollectionByPrimaryVendor(id, _school.Collection.Id, default, default)));
            Assert.Equal((4000m, 2), await Run(r => r.GetBankOutflowBySecondaryBeneficiaries(id, _school.Bank.Id, session, default, default)));
            Assert.Equal((2000m, 1), await Run(r => r.GetPaymentByOutflowDepartment(_school.SecondaryAccount.VendorId, session, _chemistry, default, default)));
            Assert.Equal(4000m, await Run(r => r.ResolveTotalCollectionOutflowSum(id, default)));
        }

        [Fact]
        public async Task PaidSwitchPicksPaidOrUnpaidInvoices()
        {
            var (id, collection, session) = (_school.Institution.Id, _school.Collection.Id, _school.Session.Id);
            Assert.Equal((20000m, 2), await Run(r => r.GetPaymentByCollectionSession(id, collection, session, true, default, default)));
            Assert.Equal((10000m, 1), await Run(r => r.GetPaymentByCollectionSession(id, collection, session, false, default, default)));
        }

        private long Pay() => _app.Db(db =>
        {
            var chemistry = new InstitutionDepartment { InstitutionFacultyId = _school.Department.InstitutionFacultyId, DepartmentId = _school.Department.DepartmentId };
            db.Add(chemistry);
            db.SaveChanges();
            foreach (var (department, paid) in new[] { (_school.Department.Id, true), (chemistry.Id, true), (chemistry.Id, false) })
            {
                var payment = new StudentPayment { CollectionId = _school.Collection.Id, ProgrammeId = _school.Programme.Id, SessionId = _school.Session.Id, InstitutionDepartmentId = department, Amount = 10000, IsPaid = paid, DatePaid = paid ? DateTime.Now : null };
                foreach (var (account, amount) in paid ? new[] { (_school.SecondaryAccount.Id, 2000m), (_school.PrimaryAccount.Id, 8000m) } : [])
                {
                    db.Add(new PaymentSplit { StudentPayment = payment, VendorBankDetailId = account, Amount = amount });
                }
                db.Add(payment);
            }
            db.SaveChanges();
            return chemistry.Id;
        });

        private async Task<object> Run<T>(Func<IReportingService, Task<T>> call)
        {
            using var scope = _app.Services.CreateScope();
            var result = await call(scope.ServiceProvider.GetRequiredService<IReportingService>());
            return result is CollectionReportHeader report ? (report.TotalAmount, report.TotalCount) : result;
        }
    }
}
