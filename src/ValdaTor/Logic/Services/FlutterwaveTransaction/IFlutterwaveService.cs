/*
 * Contract for starting a Flutterwave payment for an amount, payer email and caller-chosen
 * reference.
 */
namespace ValdaTor.Logic.Services.FlutterwaveTransaction
{
    using ValdaTor.Logic.Services.FlutterwaveTransaction.Models;

    public interface IFlutterwaveService
    {
        Task<FlutterwaveResponse> InitializeTransactionAsync(decimal amount, string email, string reference);
    }
}
