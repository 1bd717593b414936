// Stand-in for the PayStackDotNetSDK package and Paystack's service.
namespace PayStackDotNetSDK.Models.Inits
{
    using System.Collections.Generic;

    public class Transaction
    {
        public string Reference { get; set; }
        public string AccessCode { get; set; }
        public string AuthorizationUrl { get; set; }
        public long Amount { get; set; }
        public string Email { get; set; }
        public IDictionary<string, long> Split { get; set; }
    }
}
