/*
 * Reports and confirms student payments. The status and recall methods find a payment by its
 * system reference. VerifyAndUpdatePaymentStatus finds it by gateway reference and asks Paystack
 * to verify it only when it is not yet paid. On success it marks the payment paid and writes one
 * PaymentSplit for each active fee split of the collection, plus one for the primary vendor
 * account.
 */
namespace ValdaTor.Logic.Services
{
    using ValdaTor.Logic.Services.PaymentGatewayServices.Interface;

    public class StudentPaymentService : IStudentPaymentService
    {
        private readonly ValdaTorContext _context;
        private readonly IPaystackService _paystackService;

        public StudentPaymentService(ValdaTorContext context, IPaystackService paystackService)
        {
            _context = context;
            _paystackService = paystackService;
        }

        private IQueryable<StudentPayment> Payments => _context.Set<StudentPayment>().Include(p => p.Collection);

        public async Task<PaymentResponseDTO> PaymentStatusByPaymentReference(string reference)
        {
            var paid = (await Payments.FirstOrDefaultAsync(p => p.SystemReference == reference))?.IsPaid;
            // Status is true only for a paid payment; an unknown reference gives false with
            // "Payment not found".
            return Answer(paid == true, paid == null ? "Payment not found" : paid.Value ? "Paid" : "Not paid");
        }

        public async Task<StudentPaymentDTO> RecallPaymentInitializationBySystemReference(string reference) =>
            (await Payments.FirstOrDefaultAsync(p => p.SystemReference == reference)).Adapt<StudentPaymentDTO>();

        public async Task<PaymentResponseDTO> VerifyAndUpdatePaymentStatus(string gatewayReference)
        {
            var payment = await Payments.FirstOrDefaultAsync(p => p.GatewayReference == gatewayReference);
            // A payment already marked paid is not verified again, so a repeated call answers
            // "Already paid" and adds no more splits.
            var verification = payment == null || payment.IsPaid ? null : await _paystackService.VerifyTransaction(gatewayReference);
            if (verification?.Status != true)
            {
                return Answer(payment?.IsPaid == true, payment == null ? "Payment not found" : verification?.Message ?? "Already paid");
            }

            var splits = await _context.Set<CollectionFeeSplit>().Where(s => s.CollectionId == payment.CollectionId && s.Active).ToListAsync();
            // Ordering by Id picks the lowest-Id account when there are several primary accounts.
            // With none, the method throws before changing anything.
            var primary = await _context.Set<VendorBankDetail>().OrderBy(v => v.Id)
                .FirstOrDefaultAsync(v => v.Active && v.Vendor.Active && v.Vendor.IsPrimary && v.Vendor.InstitutionId == payment.Collection.InstitutionId)
                ?? throw new AppException("No primary vendor account");
            payment.IsPaid = true;
            payment.DatePaid = DateTime.Now;
            // The primary account gets the remainder: a payment of 10,000 with active splits of
            // 2,000 and 3,000 gives it 5,000. All splits and the paid flag are saved together by
            // one SaveChangesAsync.
            _context.AddRange(splits.Append(new CollectionFeeSplit { VendorBankDetailId = primary.Id, Amount = payment.Amount - splits.Sum(s => s.Amount) })
                .Select(s => new PaymentSplit { StudentPaymentId = payment.Id, VendorBankDetailId = s.VendorBankDetailId, Amount = s.Amount, Date = DateTime.Now }));
            await _context.SaveChangesAsync();
            return Answer(true, "Paid");
        }

        private static PaymentResponseDTO Answer(bool status, string message) => new PaymentResponseDTO { Status = status, Message = message };
    }
}
