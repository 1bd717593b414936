/*
 * Groups an institution's name, one student payment and a sequence of collection platform records.
 */
namespace ValdaTor.Logic.DTO
{
    public class PaymentSkinDTO
    {
        public string InstitutionName { get; set; }
        public StudentPaymentDTO Payment { get; set; }
        public IEnumerable<CollectionPlatformDTO> Gateways { get; set; }
    }
}
