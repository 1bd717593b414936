/*
 * Base input for new accounts. Every field is required, and Email must also be well formed.
 */
namespace ValdaTor.Logic.DTO
{
    public class NewUserDTO
    {
        [Required]
        public string FirstName { get; set; }
        [Required]
        public string LastName { get; set; }
        [Required][EmailAddress]
        public string Email { get; set; }
        [Required]
        public string PhoneNumber { get; set; }
        [Required]
        public string Password { get; set; }
    }
}
