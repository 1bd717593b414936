/*
 * Gateway name with an optional uploaded logo file.
 */
namespace ValdaTor.Logic.DTO
{
    using Microsoft.AspNetCore.Http;

    public class AddPaymentGatewayDTO
    {
        [Required]
        public string Name { get; set; }
        public IFormFile Logo { get; set; }
    }
}
