/*
 * Options that services receive through IOptions<AppSettings>. AccountService reads Secret to sign
 * tokens and AppUrl to build emailed links. The other members hold encryption, admin login, mail,
 * SMS and payment-provider settings.
 */
namespace ValdaTor.Logic.Helpers.SupportModel
{
    public class AppSettings
    {
        public string Secret { get; set; }
        public string AESKey { get; set; }
        public string AESIV { get; set; }
        public string AdminUsername { get; set; }
        public string AdminPassword { get; set; }
        public string AppUrl { get; set; }
        public string MailFrom { get; set; }
        public string SmtpHost { get; set; }
        public int SmtpPort { get; set; }
        public string MailPickupDirectory { get; set; }
        public string SmsUrl { get; set; }
        public string FlutterwaveUrl { get; set; }
        public string FlutterwaveSecretKey { get; set; }
    }
}
