/*
 * Vendor view together with its bank accounts.
 */
namespace ValdaTor.Logic.DTO
{
    public class GetInstitutionVendorDetailsDTO : VendorDTO
    {
        public IEnumerable<VendorBankDetailDTO> BankDetails { get; set; }
    }
}
