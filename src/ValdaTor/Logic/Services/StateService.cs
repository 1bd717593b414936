namespace ValdaTor.Logic.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.EntityFrameworkCore;
    using ValdaTor.Data;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.Services.Interface;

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
