// Stand-in for the PayStackDotNetSDK package and Paystack's service.
namespace PayStackDotNetSDK.Models.SubAccounts
{
    public class SubAccount
    {
        public string SubaccountCode { get; set; }
        public string BusinessName { get; set; }
        public string BankCode { get; set; }
        public string AccountNumber { get; set; }
    }
}
