/*
 * Contract for collection reports. Most methods return a CollectionReportHeader scoped by
 * institution or, for vendor outflow, by vendor id, and narrowed by session, programme,
 * department, bank or collection and a date range; two return a decimal total for one collection.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IReportingService
    {
        /// <summary>
        /// The broadest filter: collection, institution, programme, department, payment gateway and
        /// a date range together.
        /// </summary>
        Task<CollectionReportHeader> CollectionReportBy(Guid collectionId, Guid institutionId, long programmeId, long departmentId, long paymentGatewayId, DateTime dateFrom, DateTime dateTo);
        /// <summary>
        /// Daily and monthly reports take only the institution; the date range variant adds
        /// explicit bounds.
        /// </summary>
        Task<CollectionReportHeader> DailyCollectionReport(Guid institutionId);
        Task<CollectionReportHeader> MonthlyCollectionReport(Guid institutionId);
        Task<CollectionReportHeader> CollectionReportByDateRange(Guid institutionId, DateTime dateFrom, DateTime dateTo);
        Task<decimal> ResolveTotalCollectionSum(Guid institutionId, Guid collectionId);
        Task<CollectionReportHeader> GetPaymentByCollectionByPrimaryVendor(Guid institutionId, Guid collectionId, DateTime dateFrom, DateTime dateTo);
        /// <summary>
        /// The programme, department and session breakdowns also take an isInvoicePaid flag.
        /// </summary>
        Task<CollectionReportHeader> GetPaymentByCollectionProgramme(Guid institutionId, Guid collectionId, long sessionId, long programmeId, bool isInvoicePaid, DateTime dateFrom, DateTime dateTo);
        Task<CollectionReportHeader> GetPaymentByCollectionDepartment(Guid institutionId, Guid collectionId, long sessionId, long departmentId, bool isInvoicePaid, DateTime dateFrom, DateTime dateTo);
        Task<CollectionReportHeader> GetPaymentByCollectionSession(Guid institutionId, Guid collectionId, long sessionId, bool isInvoicePaid, DateTime dateFrom, DateTime dateTo);
        Task<decimal> ResolveTotalCollectionOutflowSum(Guid institutionId, Guid collectionId);
        /// <summary>
        /// Bank-based methods take a bank id and a session; the outflow ones can narrow further by
        /// department or programme.
        /// </summary>
        Task<CollectionReportHeader> GetPaymentByCollectionByPrimaryVendorBanks(Guid institutionId, long bankId, long sessionId, DateTime dateFrom, DateTime dateTo);
        /// <summary>
        /// Vendor outflow methods are keyed by vendor id and session, with no institution id.
        /// </summary>
        Task<CollectionReportHeader> GetVendorsOutflowDetailsBySession(long vendorId, long sessionId, DateTime dateFrom, DateTime dateTo);
        Task<CollectionReportHeader> GetPaymentByOutflowDepartment(long vendorId, long sessionId, long departmentId, DateTime dateFrom, DateTime dateTo);
        Task<CollectionReportHeader> GetVendorsOutflowDetailsByProgramme(long vendorId, long sessionId, long programmeId, DateTime dateFrom, DateTime dateTo);
        Task<CollectionReportHeader> GetBankOutflowBySecondaryBeneficiaries(Guid institutionId, long bankId, long sessionId, DateTime dateFrom, DateTime dateTo);
        Task<CollectionReportHeader> GetBankOutflowDetailsByDepartment(Guid institutionId, long bankId, long sessionId, long departmentId, DateTime dateFrom, DateTime dateTo);
        Task<CollectionReportHeader> GetBankOutflowDetailsByProgramme(Guid institutionId, long bankId, long sessionId, long programmeId, DateTime dateFrom, DateTime dateTo);
    }
}
