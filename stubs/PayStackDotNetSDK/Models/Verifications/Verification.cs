// Stand-in for the PayStackDotNetSDK package and Paystack's service.
namespace PayStackDotNetSDK.Models.Verifications
{
    public class Verification
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public string AccountName { get; set; }
    }
}
