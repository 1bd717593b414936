namespace ValdaTor.Logic.Services.Interface
{
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface IStudentPaymentService
    {
        Task<PaymentResponseDTO> PaymentStatusByPaymentReference(string reference);
        Task<StudentPaymentDTO> RecallPaymentInitializationBySystemReference(string reference);
        Task<PaymentResponseDTO> VerifyAndUpdatePaymentStatus(string gatewayReference);
    }
}
