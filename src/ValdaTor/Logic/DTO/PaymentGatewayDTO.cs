/*
 * Gateway record for forms; Logo holds an uploaded image file, and new instances start with Active
 * set to true.
 */
namespace ValdaTor.Logic.DTO
{
    using Microsoft.AspNetCore.Http;

    public class PaymentGatewayDTO
    {
        public long Id { get; set; }
        [Required]
        public string Name { get; set; }
        public string LogoRoute { get; set; }
        public bool Active { get; set; } = true;
        public IFormFile Logo { get; set; }
    }
}
