/*
 * Payment request body; under the snake_case policy its properties serialize as tx_ref, amount,
 * redirect_url and customer.
 */
namespace ValdaTor.Logic.Services.FlutterwaveTransaction.Models
{
    public class FlutterwaveRequest
    {
        public string TxRef { get; set; }
        public decimal Amount { get; set; }
        public string RedirectUrl { get; set; }
        public FlutterwaveCustomer Customer { get; set; }
    }
}
