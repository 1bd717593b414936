/*
 * Manages vendors through CrudService and builds an institution's vendor list with each vendor's
 * bank accounts attached.
 */
namespace ValdaTor.Logic.Services
{
    public class VendorService : CrudService<Vendor, VendorDTO>, IVendorService
    {
        public VendorService(ValdaTorContext context) : base(context)
        {
        }

        public Task<IEnumerable<VendorDTO>> GetAllActiveVendorBy(bool all) => All(v => all || v.Active);

        public Task<VendorDTO> GetVendorBy(long id) => Get(id);

        public Task<VendorDTO> UpdateVendor(UpdateVendorDTO dto) => Update(dto, dto.Id);

        /// <summary>
        /// New vendors start active.
        /// </summary>
        public Task<VendorDTO> AddNewVendor(AddVendorDTO dto) => Add(dto.Adapt(new VendorDTO { Active = true }));

        public async Task<IEnumerable<GetInstitutionVendorDetailsDTO>> GetVendorBy(Guid institutionId)
        {
            var vendors = await All(v => v.InstitutionId == institutionId);
            // All bank details for the institution are read in one query and matched to vendors in
            // memory, instead of one query per vendor; a vendor with no accounts is mapped from an
            // empty sequence.
            var details = await _context.Set<VendorBankDetail>().Include(d => d.Bank).Where(d => d.Vendor.InstitutionId == institutionId).ToListAsync();
            return vendors.Select(v => v.Adapt(new GetInstitutionVendorDetailsDTO { BankDetails = details.Where(d => d.VendorId == v.Id).Adapt<List<VendorBankDetailDTO>>() })).ToList();
        }
    }
}
