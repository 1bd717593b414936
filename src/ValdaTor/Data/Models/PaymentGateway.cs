/*
 * Payment gateway name and a stored path to its logo.
 */
namespace ValdaTor.Data.Models
{
    public class PaymentGateway : Entity
    {
        public string Name { get; set; }
        public string LogoRoute { get; set; }
    }
}
