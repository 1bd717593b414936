/*
 * Narrows AuthorizeAttribute to users whose Role exactly matches one of the given strings, case
 * included. An empty list forbids every user.
 */
namespace ValdaTor.Api.MidddleWares
{
    public class AuthorizeRoleAttribute : AuthorizeAttribute
    {
        private readonly string[] _roles;

        public AuthorizeRoleAttribute(params string[] roles)
        {
            _roles = roles;
        }

        protected override bool IsAllowed(User user) => _roles.Contains(user.Role);
    }
}
