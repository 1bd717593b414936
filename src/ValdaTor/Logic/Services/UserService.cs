/*
 * Loads a User entity by id with FindAsync, which gives null for an unknown id.
 */
namespace ValdaTor.Logic.Services
{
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
