/*
 * Collection platform view with the gateway's name and logo path added.
 */
namespace ValdaTor.Logic.DTO
{
    public class CollectionPlatformDTO : CreateCollectionPlatformDTO
    {
        public long Id { get; set; }
        public string PaymentGatewayName { get; set; }
        public string PaymentGatewayLogoRoute { get; set; }
    }
}
