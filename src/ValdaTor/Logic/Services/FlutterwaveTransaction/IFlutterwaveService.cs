namespace ValdaTor.Logic.Services.FlutterwaveTransaction
{
    using System.Threading.Tasks;

    // PLACEHOLDER: the payments work replaces this file
    public interface IFlutterwaveService
    {
        Task<object> InitializeTransactionAsync(decimal amount, string email, string reference);
    }
}
