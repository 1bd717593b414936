namespace ValdaTor.Logic.Infrastructure
{
    using System;

    public class AppException : Exception
    {
        public AppException(string message) : base(message)
        {
        }
    }
}
