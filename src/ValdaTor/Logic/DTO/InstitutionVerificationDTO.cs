/*
 * Institution verification input. The registration number and the uploaded document are required,
 * and the address is optional.
 */
namespace ValdaTor.Logic.DTO
{
    using Microsoft.AspNetCore.Http;

    public class InstitutionVerificationDTO
    {
        public Guid InstitutionId { get; set; }
        [Required]
        public string RegistrationNumber { get; set; }
        public string Address { get; set; }
        [Required]
        public IFormFile Document { get; set; }
    }
}
