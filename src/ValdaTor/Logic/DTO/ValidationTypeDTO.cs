/*
 * Chooses the OTP channel: VerificationType sends by SMS when ValidationType is "sms" in any
 * letter case, and by email otherwise.
 */
namespace ValdaTor.Logic.DTO
{
    public class ValidationTypeDTO
    {
        public Guid UserId { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        [Required]
        public string ValidationType { get; set; }
    }
}
