/*
 * Wraps the static PayStackApi calls of PayStackDotNetSDK; most methods have async signatures
 * without awaits, so they complete synchronously. The DTO overload ties a gateway transaction to a
 * stored StudentPayment and records the result.
 */
namespace ValdaTor.Logic.Services.PaymentGatewayServices
{
    using PayStackDotNetSDK;
    using PayStackDotNetSDK.Models.Inits;
    using PayStackDotNetSDK.Models.SubAccounts;
    using PayStackDotNetSDK.Models.Verifications;
    using ValdaTor.Logic.Services.PaymentGatewayServices.Interface;

    public class PaystackService : IPaystackService
    {
        private const long SampleAmount = 3000;
        private const string SampleEmail = "payer@mail.example";
        private readonly ValdaTorContext _context;

        public PaystackService(ValdaTorContext context)
        {
            _context = context;
        }

        public async Task<string> CreateSubAccount(PayStackSubaccount model) => PayStackApi.CreateSubAccount(model.Adapt<SubAccount>()).SubaccountCode;

        /// <summary>
        /// Amounts are sent in hundredths, so SampleAmount 3000 goes out as 300000.
        /// </summary>
        public async Task<Transaction> InitializeTransaction() => PayStackApi.InitializeTransaction(new Transaction { Amount = SampleAmount * 100, Email = SampleEmail });

        public async Task<Transaction> InitializeTransaction(InitializeTransactionDTO dto)
        {
            // Only an unpaid payment with this SystemReference qualifies; otherwise an
            // AppException is thrown before any gateway call.
            var payment = await _context.Set<StudentPayment>().FirstOrDefaultAsync(p => p.SystemReference == dto.Reference && !p.IsPaid)
                ?? throw new AppException("Payment not found or already paid");
            // Active splits that have a subaccount code are summed per code and scaled by 100;
            // splits of 1500 and 500 sharing a code become 200000. The cast drops anything below a
            // hundredth.
            var splits = await _context.Set<CollectionFeeSplit>().Where(s => s.CollectionId == payment.CollectionId && s.Active && s.VendorBankDetail.SubAccountCode != null)
                .GroupBy(s => s.VendorBankDetail.SubAccountCode).ToDictionaryAsync(g => g.Key, g => (long)(g.Sum(s => s.Amount) * 100));
            var transaction = PayStackApi.InitializeTransaction(new Transaction { Amount = (long)(payment.Amount * 100), Email = payment.Email, Split = splits });
            // The gateway reference and the gateway id, found by case-insensitive name match, are
            // saved only after the gateway call returns; an unmatched name leaves PaymentGatewayId
            // null.
            payment.GatewayReference = transaction.Reference;
            payment.PaymentGatewayId = (await _context.Set<PaymentGateway>().FirstOrDefaultAsync(g => g.Name.ToLower() == dto.Gateway.ToLower()))?.Id;
            await _context.SaveChangesAsync();
            return transaction;
        }

        public async Task<IDictionary<string, long>> GetPaymentSplits(string refid) => PayStackApi.TransactionSplit(refid);

        public async Task<IDictionary<string, string>> ListBanks() => PayStackApi.ListBanks();

        public async Task<Verification> ValidateAccountNumber(string accountNumber, string bankCode) => PayStackApi.ResolveAccountNumber(accountNumber, bankCode);

        public async Task<Verification> VerifyTransaction(string reference) => PayStackApi.VerifyTransaction(reference);
    }
}
