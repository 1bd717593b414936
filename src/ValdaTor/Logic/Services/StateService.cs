/*
 * Returns every stored State entity as it is, without mapping it to a DTO.
 */
namespace ValdaTor.Logic.Services
{
    public class StateService : IStateService
    {
        private readonly ValdaTorContext _context;

        public StateService(ValdaTorContext context)
        {
            _context = context;
        }

        public async Task<IEnumerable<State>> GetAllState() => await _context.Set<State>().ToListAsync();
    }
}
