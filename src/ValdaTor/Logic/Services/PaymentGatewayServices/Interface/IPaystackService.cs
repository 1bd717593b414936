/*
 * Contract for Paystack calls: create a subaccount, initialize a transaction with or without a
 * DTO, read a transaction's splits, list banks, resolve an account number and verify a
 * transaction.
 */
namespace ValdaTor.Logic.Services.PaymentGatewayServices.Interface
{
    using PayStackDotNetSDK.Models.Inits;
    using PayStackDotNetSDK.Models.Verifications;

    public interface IPaystackService
    {
        Task<string> CreateSubAccount(PayStackSubaccount model);
        Task<Transaction> InitializeTransaction();
        Task<Transaction> InitializeTransaction(InitializeTransactionDTO dto);
        Task<IDictionary<string, long>> GetPaymentSplits(string refid);
        Task<IDictionary<string, string>> ListBanks();
        Task<Verification> ValidateAccountNumber(string accountNumber, string bankCode);
        Task<Verification> VerifyTransaction(string reference);
    }
}
