namespace ValdaTor.Logic.DTO
{
    using System.ComponentModel.DataAnnotations;

    public class EmailVerificationDTO
    {
        [Required]
        public string Email { get; set; }
        [Required]
        public string Otp { get; set; }
    }
}
