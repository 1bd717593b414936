/*
 * Contract for student payments: status by payment reference, recall by system reference, and
 * verify-and-update by gateway reference.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IStudentPaymentService
    {
        Task<PaymentResponseDTO> PaymentStatusByPaymentReference(string reference);
        Task<StudentPaymentDTO> RecallPaymentInitializationBySystemReference(string reference);
        Task<PaymentResponseDTO> VerifyAndUpdatePaymentStatus(string gatewayReference);
    }
}
