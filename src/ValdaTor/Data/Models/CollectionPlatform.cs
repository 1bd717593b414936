namespace ValdaTor.Data.Models
{
    /// <summary>
    /// Links a collection to a payment gateway offered for it.
    /// </summary>
    public class CollectionPlatform : Entity
    {
        public Guid CollectionId { get; set; }
        public long PaymentGatewayId { get; set; }
        public PaymentGateway PaymentGateway { get; set; }
    }
}
