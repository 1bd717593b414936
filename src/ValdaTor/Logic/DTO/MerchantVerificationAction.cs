/*
 * Carries a person id and a boolean status.
 */
namespace ValdaTor.Logic.DTO
{
    public class MerchantVerificationAction
    {
        public Guid bursarPersonId { get; set; }
        public bool status { get; set; }
    }
}
