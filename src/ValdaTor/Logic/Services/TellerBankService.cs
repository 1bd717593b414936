/*
 * Manages teller banks on top of CrudService and loads each teller bank's Bank when reading, so
 * the DTOs carry it. Add and update record the caller's IP through the context's Record, then
 * reread the row through GetTellerBankBy so the result includes the bank.
 */
namespace ValdaTor.Logic.Services
{
    public class TellerBankService : CrudService<TellerBank, TellerBankDTO>, ITellerBankService
    {
        public TellerBankService(ValdaTorContext context) : base(context)
        {
        }

        private IQueryable<TellerBank> Banks => _context.Set<TellerBank>().Include(t => t.Bank);

        /// <summary>
        /// Passing true for all also returns inactive teller banks.
        /// </summary>
        public async Task<IEnumerable<TellerBankDTO>> GetAll(bool all) => (await Banks.Where(t => all || t.Active).ToListAsync()).Adapt<List<TellerBankDTO>>();

        public async Task<TellerBankDTO> GetTellerBankBy(long id) => (await Banks.FirstOrDefaultAsync(t => t.Id == id)).Adapt<TellerBankDTO>();

        public async Task<TellerBankDTO> AddTellerBank(AddTellerBankDTO dto, string ip)
        {
            _context.Record(null, ip, "AddTellerBank");
            // New teller banks start active; the result comes from a fresh read, not from what Add
            // returns.
            return await GetTellerBankBy((await Add(dto.Adapt(new TellerBankDTO { Active = true }))).Id);
        }

        public async Task<TellerBankDTO> UpdateTellerBank(TellerBankDTO dto, string ip)
        {
            _context.Record(null, ip, "UpdateTellerBank");
            await Update(dto, dto.Id);
            return await GetTellerBankBy(dto.Id);
        }
    }
}
