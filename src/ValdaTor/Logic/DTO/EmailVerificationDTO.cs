/*
 * Email and one-time code pair, both required.
 */
namespace ValdaTor.Logic.DTO
{
    public class EmailVerificationDTO
    {
        [Required]
        public string Email { get; set; }
        [Required]
        public string Otp { get; set; }
    }
}
