/*
 * Builds payment reports for institutions, banks and vendors without saving anything. Each public
 * method first narrows StudentPayment rows through Payments, where a zero or default argument
 * means no filter. It then passes the query to Inflow, which reports each payment at its full
 * amount, or to Outflow, which reports the PaymentSplit rows of those payments, filtered by vendor
 * kind, bank and vendor. Header runs the query and totals the amounts and the count.
 */
namespace ValdaTor.Logic.Services
{

    public class ReportingService : IReportingService
    {
        private readonly ValdaTorContext _context;

        public ReportingService(ValdaTorContext context) => _context = context;

        /// <summary>
        /// Payments has no gateway parameter, so the gateway filter is added to its query, with 0
        /// meaning any gateway; session is passed as 0, so the report spans every session.
        /// </summary>
        public Task<CollectionReportHeader> CollectionReportBy(Guid collectionId, Guid institutionId, long programmeId, long departmentId, long paymentGatewayId, DateTime dateFrom, DateTime dateTo) => Inflow(Payments(institutionId, dateFrom, dateTo, 0, programmeId, departmentId, collectionId).Where(p => paymentGatewayId == 0 || p.PaymentGatewayId == paymentGatewayId));

        /// <summary>
        /// Payments widens a dateTo of today to before the next midnight, so the report covers the
        /// whole of today in local time.
        /// </summary>
        public Task<CollectionReportHeader> DailyCollectionReport(Guid institutionId) => Inflow(Payments(institutionId, DateTime.Today, DateTime.Today));

        /// <summary>
        /// The report starts on the first of the current month: on the 17th, AddDays(1 - 17) goes
        /// back 16 days to the 1st. dateTo stays default, so there is no upper bound.
        /// </summary>
        public Task<CollectionReportHeader> MonthlyCollectionReport(Guid institutionId) => Inflow(Payments(institutionId, DateTime.Today.AddDays(1 - DateTime.Today.Day)));

        public Task<CollectionReportHeader> CollectionReportByDateRange(Guid institutionId, DateTime dateFrom, DateTime dateTo) => Inflow(Payments(institutionId, dateFrom, dateTo));

        /// <summary>
        /// Both dates default, so this sums every paid payment of the collection whatever its date.
        /// </summary>
        public Task<decimal> ResolveTotalCollectionSum(Guid institutionId, Guid collectionId) => Payments(institutionId, collectionId: collectionId).SumAsync(p => p.Amount);

        public Task<CollectionReportHeader> GetPaymentByCollectionByPrimaryVendor(Guid institutionId, Guid collectionId, DateTime dateFrom, DateTime dateTo) => Outflow(Payments(institutionId, dateFrom, dateTo, collectionId: collectionId), true);

        public Task<CollectionReportHeader> GetPaymentByCollectionProgramme(Guid institutionId, Guid collectionId, long sessionId, long programmeId, bool isInvoicePaid, DateTime dateFrom, DateTime dateTo) => Inflow(Payments(institutionId, dateFrom, dateTo, sessionId, programmeId, 0, collectionId, isInvoicePaid));

        public Task<CollectionReportHeader> GetPaymentByCollectionDepartment(Guid institutionId, Guid collectionId, long sessionId, long departmentId, bool isInvoicePaid, DateTime dateFrom, DateTime dateTo) => Inflow(Payments(institutionId, dateFrom, dateTo, sessionId, 0, departmentId, collectionId, isInvoicePaid));

        public Task<CollectionReportHeader> GetPaymentByCollectionSession(Guid institutionId, Guid collectionId, long sessionId, bool isInvoicePaid, DateTime dateFrom, DateTime dateTo) => Inflow(Payments(institutionId, dateFrom, dateTo, sessionId, 0, 0, collectionId, isInvoicePaid));

        /// <summary>
        /// Passing false instead of null limits the sum to secondary vendors' splits; all the rows
        /// are loaded only to read TotalAmount.
        /// </summary>
        public async Task<decimal> ResolveTotalCollectionOutflowSum(Guid institutionId, Guid collectionId) => (await Outflow(Payments(institutionId, collectionId: collectionId), false)).TotalAmount;

        public Task<CollectionReportHeader> GetPaymentByCollectionByPrimaryVendorBanks(Guid institutionId, long bankId, long sessionId, DateTime dateFrom, DateTime dateTo) => Outflow(Payments(institutionId, dateFrom, dateTo, sessionId), true, bankId);

        /// <summary>
        /// With default institutionId the institution filter is off, so vendor reports rely on
        /// vendorId alone. A null primary keeps both primary and secondary vendors.
        /// </summary>
        public Task<CollectionReportHeader> GetVendorsOutflowDetailsBySession(long vendorId, long sessionId, DateTime dateFrom, DateTime dateTo) => Outflow(Payments(default, dateFrom, dateTo, sessionId), null, 0, vendorId);

        public Task<CollectionReportHeader> GetPaymentByOutflowDepartment(long vendorId, long sessionId, long departmentId, DateTime dateFrom, DateTime dateTo) => Outflow(Payments(default, dateFrom, dateTo, sessionId, 0, departmentId), null, 0, vendorId);

        public Task<CollectionReportHeader> GetVendorsOutflowDetailsByProgramme(long vendorId, long sessionId, long programmeId, DateTime dateFrom, DateTime dateTo) => Outflow(Payments(default, dateFrom, dateTo, sessionId, programmeId), null, 0, vendorId);

        public Task<CollectionReportHeader> GetBankOutflowBySecondaryBeneficiaries(Guid institutionId, long bankId, long sessionId, DateTime dateFrom, DateTime dateTo) => Outflow(Payments(institutionId, dateFrom, dateTo, sessionId), false, bankId);

        public Task<CollectionReportHeader> GetBankOutflowDetailsByDepartment(Guid institutionId, long bankId, long sessionId, long departmentId, DateTime dateFrom, DateTime dateTo) => Outflow(Payments(institutionId, dateFrom, dateTo, sessionId, 0, departmentId), false, bankId);

        public Task<CollectionReportHeader> GetBankOutflowDetailsByProgramme(Guid institutionId, long bankId, long sessionId, long programmeId, DateTime dateFrom, DateTime dateTo) => Outflow(Payments(institutionId, dateFrom, dateTo, sessionId, programmeId), false, bankId);

        /// <summary>
        /// Each condition is skipped when its argument is 0 or default. Rows are dated by DatePaid,
        /// or by DateCreated when DatePaid is null. A default dateFrom is DateTime.MinValue, which
        /// admits every row. dateTo covers its whole day: a dateTo of 14:00 on some day admits rows
        /// up to the next midnight. isInvoicePaid defaults to true, so only paid rows count unless
        /// a caller passes false.
        /// </summary>
        private IQueryable<StudentPayment> Payments(Guid institutionId, DateTime dateFrom = default, DateTime dateTo = default, long sessionId = 0, long programmeId = 0, long departmentId = 0, Guid collectionId = default, bool isInvoicePaid = true) =>
            _context.Set<StudentPayment>().Where(p => p.IsPaid == isInvoicePaid && (p.DatePaid ?? p.DateCreated) >= dateFrom && (dateTo == default || (p.DatePaid ?? p.DateCreated) < dateTo.Date.AddDays(1))
                && (institutionId == default || p.Collection.InstitutionId == institutionId) && (collectionId == default || p.CollectionId == collectionId)
                && (sessionId == 0 || p.SessionId == sessionId) && (programmeId == 0 || p.ProgrammeId == programmeId) && (departmentId == 0 || p.InstitutionDepartmentId == departmentId));

        /// <summary>
        /// Gives one row per payment with its full amount, leaving VendorName and BankName unset.
        /// The navigation properties read inside the projection become joins in the query, so no
        /// Include is needed.
        /// </summary>
        private static Task<CollectionReportHeader> Inflow(IQueryable<StudentPayment> payments) => Header(payments.Select(p => new CollectionReportDetail
        {
            Date = p.DatePaid ?? p.DateCreated, InvoiceNumber = p.InvoiceNumber, SystemReference = p.SystemReference, StudentName = p.FirstName + " " + p.LastName,
            CollectionName = p.Collection.Name, SessionName = p.Session.Name, ProgrammeName = p.Programme.Name, DepartmentName = p.InstitutionDepartment.Department.Name,
            GatewayName = p.PaymentGateway.Name, Amount = p.Amount
        }));

        /// <summary>
        /// Starts from PaymentSplit and keeps the splits whose payment is in the filtered payments
        /// query, which EF folds into a subquery. Each row carries the split's own date and amount,
        /// so a payment appears once per split. A null primary means either kind of vendor.
        /// </summary>
        private Task<CollectionReportHeader> Outflow(IQueryable<StudentPayment> payments, bool? primary, long bankId = 0, long vendorId = 0) => Header(from s in _context.Set<PaymentSplit>()
            let a = s.VendorBankDetail let p = s.StudentPayment
            where payments.Contains(p) && (primary == null || a.Vendor.IsPrimary == primary) && (bankId == 0 || a.BankId == bankId) && (vendorId == 0 || a.VendorId == vendorId)
            select new CollectionReportDetail
            {
                Date = s.Date, InvoiceNumber = p.InvoiceNumber, SystemReference = p.SystemReference, StudentName = p.FirstName + " " + p.LastName,
                CollectionName = p.Collection.Name, SessionName = p.Session.Name, ProgrammeName = p.Programme.Name, DepartmentName = p.InstitutionDepartment.Department.Name,
                GatewayName = p.PaymentGateway.Name, VendorName = a.Vendor.Name, BankName = a.Bank.Name, Amount = s.Amount
            });

        /// <summary>
        /// The totals are summed in memory over the loaded rows, so an empty result gives
        /// TotalAmount 0, TotalCount 0 and an empty Details list.
        /// </summary>
        private static async Task<CollectionReportHeader> Header(IQueryable<CollectionReportDetail> query)
        {
            var rows = await query.ToListAsync();
            return new CollectionReportHeader { TotalAmount = rows.Sum(d => d.Amount), TotalCount = rows.Count, Details = rows };
        }
    }
}
