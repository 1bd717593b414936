/*
 * Lists people who are tellers, meaning persons with a TellerBankId, with their teller bank and
 * its Bank loaded.
 */
namespace ValdaTor.Logic.Services
{
    public class TellerPersonService : ITellerPersonService
    {
        private readonly ValdaTorContext _context;

        public TellerPersonService(ValdaTorContext context)
        {
            _context = context;
        }

        private IQueryable<Person> Tellers => _context.Set<Person>().Include(p => p.TellerBank).ThenInclude(t => t.Bank).Where(p => p.TellerBankId != null);

        /// <summary>
        /// A null tellerBankId lists the tellers of every bank.
        /// </summary>
        public async Task<IEnumerable<TellerPersonDTO>> GetAll(long? tellerBankId) => (await Tellers.Where(p => tellerBankId == null || p.TellerBankId == tellerBankId).ToListAsync()).Adapt<List<TellerPersonDTO>>();

        /// <summary>
        /// A person with no TellerBankId is not found here, even when the id exists.
        /// </summary>
        public async Task<TellerPersonDTO> GetTellerBy(Guid personId) => (await Tellers.FirstOrDefaultAsync(p => p.Id == personId)).Adapt<TellerPersonDTO>();
    }
}
