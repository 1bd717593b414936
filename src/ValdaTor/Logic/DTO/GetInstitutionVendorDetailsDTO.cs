namespace ValdaTor.Logic.DTO
{
    using System.Collections.Generic;

    public class GetInstitutionVendorDetailsDTO : VendorDTO
    {
        public IEnumerable<VendorBankDetailDTO> BankDetails { get; set; }
    }
}
