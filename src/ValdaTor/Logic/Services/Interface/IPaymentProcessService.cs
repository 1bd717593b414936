namespace ValdaTor.Logic.Services.Interface
{
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface IPaymentProcessService
    {
        Task<PaymentResponseDTO> RegisterStudentPaymentRequest(PortalPaymentRequestDTO portalPaymentRequestDTO, CollectionDTO collection);
        Task<PaymentSkinDTO> ShowPaymentSkin(string invoiceNumber);
    }
}
