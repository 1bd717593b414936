/*
 * MVC exception filter that turns an AppException into a 400 response whose body is the message.
 * Any other exception is left unhandled for the rest of the pipeline.
 */
namespace ValdaTor.Logic.Infrastructure.Exceptions
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Filters;

    public class AppExceptionFilter : IExceptionFilter
    {
        public void OnException(ExceptionContext context)
        {
            if (context.Exception is AppException)
            {
                context.Result = new BadRequestObjectResult(context.Exception.Message);
                context.ExceptionHandled = true;
            }
        }
    }
}
