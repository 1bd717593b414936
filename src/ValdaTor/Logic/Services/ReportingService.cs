namespace ValdaTor.Logic.Services
{
    using Report = System.Threading.Tasks.Task<ValdaTor.Logic.DTO.CollectionReportHeader>;

    public class ReportingService : IReportingService
    {
        private readonly ValdaTorContext _context;

        public ReportingService(ValdaTorContext context) => _context = context;

        public Report CollectionReportBy(Guid collection, Guid institution, long programme, long department, long gateway, DateTime from, DateTime to) => Inflow(Payments(institution, from, to, 0, programme, department, collection).Where(p => gateway == 0 || p.PaymentGatewayId == gateway));

        public Report DailyCollectionReport(Guid institution) => Inflow(Payments(institution, DateTime.Today, DateTime.Today));

        public Report MonthlyCollectionReport(Guid institution) => Inflow(Payments(institution, DateTime.Today.AddDays(1 - DateTime.Today.Day)));

        public Report CollectionReportByDateRange(Guid institution, DateTime from, DateTime to) => Inflow(Payments(institution, from, to));

        public Task<decimal> ResolveTotalCollectionSum(Guid institution, Guid collection) => Payments(institution, collection: collection).SumAsync(p => p.Amount);

        public Report GetPaymentByCollectionByPrimaryVendor(Guid institution, Guid collection, DateTime from, DateTime to) => Outflow(Payments(institution, from, to, collection: collection), true);

        public Report GetPaymentByCollectionProgramme(Guid institution, Guid collection, long session, long programme, bool paid, DateTime from, DateTime to) => Inflow(Payments(institution, from, to, session, programme, 0, collection, paid));

        public Report GetPaymentByCollectionDepartment(Guid institution, Guid collection, long session, long department, bool paid, DateTime from, DateTime to) => Inflow(Payments(institution, from, to, session, 0, department, collection, paid));

        public Report GetPaymentByCollectionSession(Guid institution, Guid collection, long session, bool paid, DateTime from, DateTime to) => Inflow(Payments(institution, from, to, session, 0, 0, collection, paid));

        public async Task<decimal> ResolveTotalCollectionOutflowSum(Guid institution, Guid collection) => (await Outflow(Payments(institution, collection: collection), false)).TotalAmount;

        public Report GetPaymentByCollectionByPrimaryVendorBanks(Guid institution, long bank, long session, DateTime from, DateTime to) => Outflow(Payments(institution, from, to, session), true, bank);

        public Report GetVendorsOutflowDetailsBySession(long vendor, long session, DateTime from, DateTime to) => Outflow(Payments(default, from, to, session), null, 0, vendor);

        public Report GetPaymentByOutflowDepartment(long vendor, long session, long department, DateTime from, DateTime to) => Outflow(Payments(default, from, to, session, 0, department), null, 0, vendor);

        public Report GetVendorsOutflowDetailsByProgramme(long vendor, long session, long programme, DateTime from, DateTime to) => Outflow(Payments(default, from, to, session, programme), null, 0, vendor);

        public Report GetBankOutflowBySecondaryBeneficiaries(Guid institution, long bank, long session, DateTime from, DateTime to) => Outflow(Payments(institution, from, to, session), false, bank);

        public Report GetBankOutflowDetailsByDepartment(Guid institution, long bank, long session, long department, DateTime from, DateTime to) => Outflow(Payments(institution, from, to, session, 0, department), false, bank);

        public Report GetBankOutflowDetailsByProgramme(Guid institution, long bank, long session, long programme, DateTime from, DateTime to) => Outflow(Payments(institution, from, to, session, programme), false, bank);

        private IQueryable<StudentPayment> Payments(Guid institution, DateTime from = default, DateTime to = default, long session = 0, long programme = 0, long department = 0, Guid collection = default, bool paid = true) =>
            _context.Set<StudentPayment>().Where(p => p.IsPaid == paid && (p.DatePaid ?? p.DateCreated) >= from && (to == default || (p.DatePaid ?? p.DateCreated) < to.Date.AddDays(1))
                && (institution == default || p.Collection.InstitutionId == institution) && (collection == default || p.CollectionId == collection)
                && (session == 0 || p.SessionId == session) && (programme == 0 || p.ProgrammeId == programme) && (department == 0 || p.InstitutionDepartmentId == department));

        private static Report Inflow(IQueryable<StudentPayment> payments) => Header(payments.Select(p => new CollectionReportDetail
        {
            Date = p.DatePaid ?? p.DateCreated, InvoiceNumber = p.InvoiceNumber, SystemReference = p.SystemReference, StudentName = p.FirstName + " " + p.LastName,
            CollectionName = p.Collection.Name, SessionName = p.Session.Name, ProgrammeName = p.Programme.Name, DepartmentName = p.InstitutionDepartment.Department.Name,
            GatewayName = p.PaymentGateway.Name, Amount = p.Amount
        }));

        private Report Outflow(IQueryable<StudentPayment> payments, bool? primary, long bank = 0, long vendor = 0) => Header(from s in _context.Set<PaymentSplit>()
            let a = s.VendorBankDetail let p = s.StudentPayment
            where payments.Contains(p) && (primary == null || a.Vendor.IsPrimary == primary) && (bank == 0 || a.BankId == bank) && (vendor == 0 || a.VendorId == vendor)
            select new CollectionReportDetail
            {
                Date = s.Date, InvoiceNumber = p.InvoiceNumber, SystemReference = p.SystemReference, StudentName = p.FirstName + " " + p.LastName,
                CollectionName = p.Collection.Name, SessionName = p.Session.Name, ProgrammeName = p.Programme.Name, DepartmentName = p.InstitutionDepartment.Department.Name,
                GatewayName = p.PaymentGateway.Name, VendorName = a.Vendor.Name, BankName = a.Bank.Name, Amount = s.Amount
            });

        private static async Report Header(IQueryable<CollectionReportDetail> query)
        {
            var rows = await query.ToListAsync();
            return new CollectionReportHeader { TotalAmount = rows.Sum(d => d.Amount), TotalCount = rows.Count, Details = rows };
        }
    }
}
