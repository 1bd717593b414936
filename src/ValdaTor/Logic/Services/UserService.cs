namespace ValdaTor.Logic.Services
{
    using System;
    using System.Threading.Tasks;
    using ValdaTor.Data;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.Services.Interface;

    public class UserService : IUserService
    {
        private readonly ValdaTorContext _context;

        public UserService(ValdaTorContext context)
        {
            _context = context;
        }

        public async Task<User> GetById(Guid id) => await _context.Set<User>().FindAsync(id);
    }
}
