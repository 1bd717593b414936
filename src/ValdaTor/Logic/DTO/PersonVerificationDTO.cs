/*
 * Document upload for a person. AccountService.UploadPersonDocument copies it onto the person,
 * saves the file and sets AwaitingVerification.
 */
namespace ValdaTor.Logic.DTO
{
    using Microsoft.AspNetCore.Http;

    public class PersonVerificationDTO
    {
        public Guid PersonId { get; set; }
        [Required]
        public string DocumentType { get; set; }
        [Required]
        public string DocumentNumber { get; set; }
        [Required]
        public IFormFile Document { get; set; }
    }
}
