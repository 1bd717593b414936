namespace ValdaTor.Logic.DTO
{
    using System;

    public class MerchantVerificationAction
    {
        public Guid bursarPersonId { get; set; }
        public bool status { get; set; }
    }
}
