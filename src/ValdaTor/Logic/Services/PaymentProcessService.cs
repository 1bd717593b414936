/*
 * Records a student's fee request against a collection, then renders the payment page for an
 * invoice. RegisterStudentPaymentRequest finds any payment with the same invoice number and the
 * active fee detail matching the request's level, programme and department. If it does not refuse,
 * it creates or reuses the payment row, copies the request onto it, adds the collection, session,
 * fee amount and a new system reference, and saves. ShowPaymentSkin loads that payment with its
 * institution and lists the collection's active gateways; an unknown invoice gives null.
 */
namespace ValdaTor.Logic.Services
{
    using ValdaTor.Logic.Helpers;

    public class PaymentProcessService : IPaymentProcessService
    {
        private readonly ValdaTorContext _context;

        public PaymentProcessService(ValdaTorContext context)
        {
            _context = context;
        }

        public async Task<PaymentResponseDTO> RegisterStudentPaymentRequest(PortalPaymentRequestDTO request, CollectionDTO collection)
        {
            var payment = await _context.Set<StudentPayment>().FirstOrDefaultAsync(p => p.InvoiceNumber == request.InvoiceNumber);
            var detail = await _context.Set<CollectionDetail>().FirstOrDefaultAsync(d => d.CollectionId == collection.Id && d.Active
                && d.LevelId == request.LevelId && d.ProgrammeId == request.ProgrammeId && d.InstitutionDepartmentId == request.InstitutionDepartmentId);
            // The checks run in this order, so an inactive collection is reported even when the
            // invoice is also paid or no fee matches.
            var refusal = !collection.Active ? "Collection is not active" : payment?.IsPaid == true ? "Invoice already paid" : detail == null ? "No fee fits the student" : null;
            if (refusal == null)
            {
                // An existing unpaid payment with the same invoice number is reused and
                // overwritten, so resubmitting updates one row instead of adding a second.
                payment ??= _context.Add(new StudentPayment { DateCreated = DateTime.Now }).Entity;
                request.Adapt(payment);
                payment.CollectionId = collection.Id;
                payment.SessionId = collection.SessionId;
                // detail is not null here, because refusal is null only when a fee detail matched.
                payment.Amount = detail.Amount;
                payment.SystemReference = SecurityHelper.NewKey(8);
                await _context.SaveChangesAsync();
            }

            return new PaymentResponseDTO { Status = refusal == null, Message = refusal ?? "Payment recorded" };
        }

        public async Task<PaymentSkinDTO> ShowPaymentSkin(string invoiceNumber)
        {
            var payment = await _context.Set<StudentPayment>().Include(p => p.Collection.Institution).FirstOrDefaultAsync(p => p.InvoiceNumber == invoiceNumber);
            return payment == null ? null : new PaymentSkinDTO
            {
                InstitutionName = payment.Collection.Institution.Name,
                Payment = payment.Adapt<StudentPaymentDTO>(),
                Gateways = await _context.Set<CollectionPlatform>().Where(c => c.CollectionId == payment.CollectionId && c.Active).ProjectToType<CollectionPlatformDTO>().ToListAsync()
            };
        }
    }
}
