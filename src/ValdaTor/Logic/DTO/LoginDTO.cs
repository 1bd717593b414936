/*
 * Login credentials. Neither field is validated here.
 */
namespace ValdaTor.Logic.DTO
{
    public class LoginDTO
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
