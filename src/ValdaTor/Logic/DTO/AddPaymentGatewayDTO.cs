namespace ValdaTor.Logic.DTO
{
    using System.ComponentModel.DataAnnotations;
    using Microsoft.AspNetCore.Http;

    public class AddPaymentGatewayDTO
    {
        [Required]
        public string Name { get; set; }
        public IFormFile Logo { get; set; }
    }
}
