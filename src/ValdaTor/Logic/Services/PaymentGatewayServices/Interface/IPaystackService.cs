namespace ValdaTor.Logic.Services.PaymentGatewayServices.Interface
{
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    // PLACEHOLDER: the payments work replaces this file
    public interface IPaystackService
    {
        Task<string> CreateSubAccount(PayStackSubaccount model);
        Task<object> InitializeTransaction();
        Task<object> InitializeTransaction(InitializeTransactioDto dto);
        Task<object> GetPaymentSplits(string refid);
        Task<object> ListBanks();
        Task<object> validateAccountNumber(string accountNumber, string bankCode);
    }
}
