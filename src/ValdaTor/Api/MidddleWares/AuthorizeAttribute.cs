/*
 * Authorization filter that turns away requests that lack the User item stored by JwtMiddleware,
 * with a virtual hook that subclasses use to narrow access.
 */
namespace ValdaTor.Api.MidddleWares
{
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Filters;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class AuthorizeAttribute : Attribute, IAuthorizationFilter
    {
        public void OnAuthorization(AuthorizationFilterContext context)
        {
            // Endpoints marked AllowAnonymous skip both checks below.
            if (context.ActionDescriptor.EndpointMetadata.OfType<AllowAnonymousAttribute>().Any())
            {
                return;
            }

            // A missing item, or an item that is not a User, gives 401. A present user who fails
            // IsAllowed gives 403.
            if (context.HttpContext.Items["User"] is not User user)
            {
                context.Result = new UnauthorizedObjectResult("Unauthorized");
            }
            else if (!IsAllowed(user))
            {
                context.Result = new ObjectResult("Forbidden") { StatusCode = 403 };
            }
        }

        protected virtual bool IsAllowed(User user) => true;
    }
}
