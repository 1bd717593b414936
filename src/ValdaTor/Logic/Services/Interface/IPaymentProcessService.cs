/*
 * Contract for registering a student payment request for a collection and showing a payment skin
 * by invoice number.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IPaymentProcessService
    {
        Task<PaymentResponseDTO> RegisterStudentPaymentRequest(PortalPaymentRequestDTO portalPaymentRequestDTO, CollectionDTO collection);
        Task<PaymentSkinDTO> ShowPaymentSkin(string invoiceNumber);
    }
}
