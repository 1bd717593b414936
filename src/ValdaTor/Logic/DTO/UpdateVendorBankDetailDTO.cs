/*
 * Update form for a vendor bank detail; Active defaults to true.
 */
namespace ValdaTor.Logic.DTO
{
    public class UpdateVendorBankDetailDTO : AddVendorBankDetailDTO
    {
        public long Id { get; set; }
        public bool Active { get; set; } = true;
    }
}
