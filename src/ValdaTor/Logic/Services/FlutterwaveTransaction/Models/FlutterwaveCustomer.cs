/*
 * Customer block of the Flutterwave payment request, holding only the payer email.
 */
namespace ValdaTor.Logic.Services.FlutterwaveTransaction.Models
{
    public class FlutterwaveCustomer
    {
        public string Email { get; set; }
    }
}
