/*
 * Phone number and OTP pair matched against a user during SMS verification.
 */
namespace ValdaTor.Logic.DTO
{
    public class PhoneNoVerificationDTO
    {
        [Required]
        public string PhoneNumber { get; set; }
        [Required]
        public string Otp { get; set; }
    }
}
