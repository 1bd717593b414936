/*
 * Pairs a collection with a payment gateway by id.
 */
namespace ValdaTor.Logic.DTO
{
    public class CreateCollectionPlatformDTO
    {
        public Guid CollectionId { get; set; }
        public long PaymentGatewayId { get; set; }
    }
}
