namespace ValdaTor.Logic.DTO
{
    using System;

    public class CreateCollectionPlatformDTO
    {
        public Guid CollectionId { get; set; }
        public long PaymentGatewayId { get; set; }
    }
}
