/*
 * Exception for expected business errors, which AppExceptionFilter turns into HTTP 400.
 */
namespace ValdaTor.Logic.Infrastructure
{
    public class AppException : Exception
    {
        public AppException(string message) : base(message)
        {
        }
    }
}
