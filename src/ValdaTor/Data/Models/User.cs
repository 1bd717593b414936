/*
 * Login account for a Person. Active defaults to false, and JwtMiddleware ignores inactive users.
 * Otp, OtpExpiry and ResetConfirmed hold verification state.
 */
namespace ValdaTor.Data.Models
{
    public class User
    {
        public Guid Id { get; set; }
        public Guid PersonId { get; set; }
        public Person Person { get; set; }
        public string Username { get; set; }
        public string PasswordHash { get; set; }
        public string Role { get; set; }
        public bool Active { get; set; }
        public string Otp { get; set; }
        public DateTime? OtpExpiry { get; set; }
        public bool ResetConfirmed { get; set; }
    }
}
