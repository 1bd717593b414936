namespace ValdaTor.Logic.DTO
{
    using System.ComponentModel.DataAnnotations;

    public class PhoneNoVerificationDTO
    {
        [Required]
        public string PhoneNumber { get; set; }
        [Required]
        public string Otp { get; set; }
    }
}
