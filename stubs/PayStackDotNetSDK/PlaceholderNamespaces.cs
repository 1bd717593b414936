namespace PayStackDotNetSDK.Models.Inits
{
    public class PlaceholderInits { }
}

namespace PayStackDotNetSDK.Models.SubAccounts
{
    public class PlaceholderSubAccounts { }
}

namespace PayStackDotNetSDK.Models.Verifications
{
    public class PlaceholderVerifications { }
}
