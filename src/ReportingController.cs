/*
 * Serves read-only collection and outflow reports over HTTP GET to authenticated callers. Every
 * action binds its filters from the query string and hands them unchanged to IReportingService,
 * then awaits and returns its result, so all filtering, summing and date handling happen in that
 * service. Most actions return a CollectionReportHeader, while the two total-sum actions return a
 * bare decimal. The controller keeps no state beyond its two injected service references.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ValdaTor.Logic.Services.Interface;
using System;
using System.Threading.Tasks;
using ValdaTor.Logic.DTO;




namespace ValdaTor.Api.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class ReportingController : ControllerBase
    {
        /// <summary>
        /// Injected once per controller instance and called by every action below.
        /// </summary>
        private readonly IReportingService _reportingService;
        private readonly ICollectionService _collectionService;

        public ReportingController(IReportingService reportingService, ICollectionService collectionService)
        {
            _reportingService = reportingService;
            _collectionService = collectionService;
        }

        /// <summary>
        /// This route is a fixed string rather than the [action] token, so the URL stays
        /// api/Reporting/CollectionReportBy even though the method is named GetCollectionBy, and
        /// renaming the method leaves the URL unchanged.
        /// </summary>
        [HttpGet("CollectionReportBy")]
        public async Task<CollectionReportHeader> GetCollectionBy(Guid collectionId, Guid institutionId, long programmeId, long departmentId, long paymentGatewayId, DateTime DateFrom, DateTime DateTo)
        {
            // All seven filters are forwarded together. A filter left out of the query string is
            // bound as its type's default (Guid.Empty, 0 or DateTime.MinValue) and passed on as
            // that value, so the service decides what it means.
            return await _reportingService.CollectionReportBy(collectionId, institutionId, programmeId, departmentId, paymentGatewayId, DateFrom, DateTo);
        }

        /// <summary>
        /// The [action] token makes the URL follow the method name, as in
        /// api/Reporting/DailyCollectionReport?institutionId=…, so renaming a method changes its
        /// public route.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> DailyCollectionReport(Guid institutionId)
        {
            // No date is passed here, so the service decides which period the daily report covers.
            return await _reportingService.DailyCollectionReport(institutionId);

        }

        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> MonthlyCollectionReport(Guid institutionId)
        {
            // As with the daily report, the caller supplies only the institution and the service
            // picks the month.
            return await _reportingService.MonthlyCollectionReport(institutionId);
        }

        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> CollectionReportByDateRange(Guid institutionId, DateTime DateFrom, DateTime DateTo)
        {
            // DateFrom and DateTo reach the service exactly as bound, and nothing here checks
            // their order.
            return await _reportingService.CollectionReportByDateRange(institutionId, DateFrom, DateTo);
        }

        /// <summary>
        /// The public name TotalCollectionSumByInstitution differs from the service method
        /// ResolveTotalCollectionSum that it calls.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<decimal> TotalCollectionSumByInstitution(Guid institutionId, Guid collectionId)
        {
            // The result is a single decimal total rather than a report header.
            return await _reportingService.ResolveTotalCollectionSum(institutionId, collectionId);
        }

        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> GetPaymentByCollectionByPrimaryVendor(Guid institutionId, Guid collectionId, DateTime DateFrom, DateTime DateTo)
        {
            return await _reportingService.GetPaymentByCollectionByPrimaryVendor(institutionId, collectionId, DateFrom, DateTo);
        }

        /// <summary>
        /// isInvoicdPaid is forwarded as bound and arrives as false when the query string omits it.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> GetPaymentByCollectionProgramme(Guid institutionId, Guid collectionId, long sessionId, long programmeId, bool isInvoicdPaid, DateTime DateFrom, DateTime DateTo)
        {
            return await _reportingService.GetPaymentByCollectionProgramme(institutionId, collectionId, sessionId, programmeId, isInvoicdPaid, DateFrom, DateTo);
        }

        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> GetPaymentByCollectionDepartment(Guid institutionId, Guid collectionId, long sessionId, long departmentId, bool isInvoicdPaid, DateTime DateFrom, DateTime DateTo)
        {
            return await _reportingService.GetPaymentByCollectionDepartment(institutionId, collectionId, sessionId, departmentId, isInvoicdPaid, DateFrom, DateTo);
        }

        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> GetPaymentByCollectionSession(Guid institutionId, Guid collectionId, long sessionId, bool isInvoicdPaid, DateTime DateFrom, DateTime DateTo)
        {
            return await _reportingService.GetPaymentByCollectionSession(institutionId, collectionId, sessionId, isInvoicdPaid, DateFrom, DateTo);
        }

        /// <summary>
        /// This is the outflow counterpart of TotalCollectionSumByInstitution and takes the same
        /// two Guid keys.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<decimal> ResolveTotalCollectionOutflowSum(Guid institutionId, Guid collectionId)
        {
            return await _reportingService.ResolveTotalCollectionOutflowSum(institutionId, collectionId);
        }



        /// <summary>
        /// The bank-scoped actions take a long bankId and a sessionId, whereas the collection
        /// actions above take a Guid collectionId.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> GetPaymentByCollectionByPrimaryVendorBanks( Guid institutionId, long bankId, long sessionId, DateTime DateFrom, DateTime DateTo)
        {
            return await _reportingService.GetPaymentByCollectionByPrimaryVendorBanks( institutionId, bankId, sessionId, DateFrom, DateTo);
        }

        /// <summary>
        /// This action and the next two are keyed by vendorId and carry no institutionId argument.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> GetVendorsOutflowDetailsBySession(long vendorId, long sessionId, DateTime DateFrom, DateTime DateTo)
        {
            return await _reportingService.GetVendorsOutflowDetailsBySession(vendorId, sessionId, DateFrom, DateTo);
        }



        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> GetPaymentByOutflowDepartment(long vendorId, long sessionId, long departmentId, DateTime DateFrom, DateTime DateTo)
        {
            return await _reportingService.GetPaymentByOutflowDepartment(vendorId, sessionId, departmentId, DateFrom, DateTo);
        }

        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> GetVendorsOutflowDetailsByProgramme(long vendorId, long sessionId, long programmeId, DateTime DateFrom, DateTime DateTo)
        {
            return await _reportingService.GetVendorsOutflowDetailsByProgramme(vendorId, sessionId, programmeId, DateFrom, DateTo);
        }


        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> GetBankOutflowBySecondaryBeneficiaries(Guid institutionId, long bankId, long sessionId, DateTime DateFrom, DateTime DateTo)
        {
            return await _reportingService.GetBankOutflowBySecondaryBeneficiaries( institutionId, bankId, sessionId, DateFrom, DateTo);
        }

        /// <summary>
        /// The department and programme variants add one more long filter to the institution, bank,
        /// session and date arguments used by GetBankOutflowBySecondaryBeneficiaries.
        /// </summary>
        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> GetBankOutflowDetailsByDepartment(Guid institutionId, long bankId, long sessionId, long departmentId, DateTime DateFrom, DateTime DateTo)
        {
            return await _reportingService.GetBankOutflowDetailsByDepartment( institutionId, bankId, sessionId, departmentId, DateFrom, DateTo);
        }

        [HttpGet("[action]")]
        public async Task<CollectionReportHeader> GetBankOutflowDetailsByProgramme(Guid institutionId, long bankId, long sessionId, long programmeId, DateTime DateFrom, DateTime DateTo)
        {
            return await _reportingService.GetBankOutflowDetailsByProgramme( institutionId, bankId, sessionId, programmeId, DateFrom, DateTo);
        }

    }
}
