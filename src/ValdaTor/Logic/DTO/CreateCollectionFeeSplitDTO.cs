/*
 * Fee split input whose amount must be at least 0.01.
 */
namespace ValdaTor.Logic.DTO
{
    public class CreateCollectionFeeSplitDTO
    {
        public Guid CollectionId { get; set; }
        public long VendorBankDetailId { get; set; }
        [Range(0.01, double.MaxValue)]
        public decimal Amount { get; set; }
    }
}
