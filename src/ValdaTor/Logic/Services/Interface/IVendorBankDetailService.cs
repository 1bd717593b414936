/*
 * Contract for vendor bank details: list per vendor, look up by id or by account number, add, and
 * update with the caller's IP address.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IVendorBankDetailService
    {
        Task<IEnumerable<VendorBankDetailDTO>> GetAllVendorBanksBy(long vendorId);
        Task<VendorBankDetailDTO> GetVendorBankDetailBy(long vendorBankDetailId);
        Task<VendorBankDetailDTO> GetVendorBankDetailBy(string accountNumber);
        Task<VendorBankDetailDTO> AddVendorBankDetail(AddVendorBankDetailDTO addVendorBankDetailDTO);
        Task<VendorBankDetailDTO> UpdateVendorBankDetail(UpdateVendorBankDetailDTO updateVendorBankDetailDTO, string ipAddress);
    }
}
