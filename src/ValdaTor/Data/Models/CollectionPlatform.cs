namespace ValdaTor.Data.Models
{
    using System;

    public class CollectionPlatform : Entity
    {
        public Guid CollectionId { get; set; }
        public long PaymentGatewayId { get; set; }
        public PaymentGateway PaymentGateway { get; set; }
    }
}
