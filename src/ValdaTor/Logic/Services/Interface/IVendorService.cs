/*
 * Contract for vendors: list with an all flag, institution vendor details, get by id, add and
 * update.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IVendorService
    {
        Task<IEnumerable<VendorDTO>> GetAllActiveVendorBy(bool all);
        Task<IEnumerable<GetInstitutionVendorDetailsDTO>> GetVendorBy(Guid institutionId);
        Task<VendorDTO> GetVendorBy(long id);
        Task<VendorDTO> AddNewVendor(AddVendorDTO addVendorDTO);
        Task<VendorDTO> UpdateVendor(UpdateVendorDTO vendorDTO);
    }
}
