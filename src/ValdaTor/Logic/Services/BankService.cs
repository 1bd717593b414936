/*
 * Bank reference data through CrudService, plus lists of the banks used by an institution's
 * vendors and accounts of the NorvetiaAccount type.
 */
namespace ValdaTor.Logic.Services
{
    public class BankService : CrudService<Bank, BankDTO>, IBankService
    {
        public BankService(ValdaTorContext context) : base(context)
        {
        }

        /// <summary>
        /// All with no predicate returns active banks only.
        /// </summary>
        public Task<IEnumerable<BankDTO>> GetAllActiveBankBy() => All();

        public Task<BankDTO> GetBankBy(long id) => Get(id);

        public Task<BankDTO> AddNewBank(BankDTO dto) => Add(dto);

        public Task<BankDTO> UpdateBank(BankDTO dto) => Update(dto, dto.Id);

        public Task<IEnumerable<BankDTO>> InflowBankList(Guid institutionId) => VendorBanks(institutionId, true);

        public Task<IEnumerable<BankDTO>> OutflowBankList(Guid institutionId) => VendorBanks(institutionId, false);

        /// <summary>
        /// Returns the saved account as GetNorvetiaBankAccounts projects it, matched on the id
        /// assigned during save; First throws if no row matches.
        /// </summary>
        public async Task<NorvetiaAccountDTO> AddDorvidorBankAccount(NorvetiaAccountDTO dto)
        {
            var account = dto.Adapt<NorvetiaAccount>();
            _context.Add(account);
            await _context.SaveChangesAsync();
            return (await GetNorvetiaBankAccounts()).First(a => a.Id == account.Id);
        }

        public async Task<IEnumerable<NorvetiaAccountDTO>> GetNorvetiaBankAccounts() => await _context.Set<NorvetiaAccount>().ProjectToType<NorvetiaAccountDTO>().ToListAsync();

        /// <summary>
        /// Inflow lists banks used by the institution's primary vendors and outflow those used by
        /// non-primary ones. The supplied predicate replaces the default Active filter, so inactive
        /// banks can appear.
        /// </summary>
        private Task<IEnumerable<BankDTO>> VendorBanks(Guid institutionId, bool primary) => All(b => _context.Set<VendorBankDetail>().Any(v => v.BankId == b.Id && v.Vendor.InstitutionId == institutionId && v.Vendor.IsPrimary == primary));
    }
}
