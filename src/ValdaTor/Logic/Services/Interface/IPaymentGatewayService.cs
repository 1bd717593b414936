/*
 * Contract for payment gateways: list, get by id, and add or update with a storage path and folder
 * name used for the uploaded logo.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IPaymentGatewayService
    {
        Task<IEnumerable<PaymentGatewayDTO>> GetAllActivePaymentGateway();
        Task<PaymentGatewayDTO> GetPaymentGatewayBy(long id);
        Task<PaymentGatewayDTO> AddNewPaymentGateway(AddPaymentGatewayDTO addPaymentGatewayDTO, string pathToSave, string folderName);
        Task<PaymentGatewayDTO> UpdatePaymentGateway(PaymentGatewayDTO paymentGatewayDTO, string pathToSave, string folderName);
    }
}
