/*
 * Finds the signed-in user from the token's id claim and stores it in HttpContext.Items, where
 * AuthorizeAttribute reads it.
 */
namespace ValdaTor.Api.MidddleWares
{
    using Microsoft.AspNetCore.Http;

    public class JwtMiddleware
    {
        private readonly RequestDelegate _next;

        public JwtMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context, IUserService userService)
        {
            // A missing or non-Guid claim leaves Items empty, and unknown or inactive users are
            // skipped. The request continues in every case, so access is decided later by the
            // filters.
            if (Guid.TryParse(context.User.FindFirst("id")?.Value, out var userId))
            {
                var user = await userService.GetById(userId);
                if (user != null && user.Active)
                {
                    context.Items["User"] = user;
                    context.Items["UserId"] = user.Id;
                }
            }

            await _next(context);
        }
    }
}
