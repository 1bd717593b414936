/*
 * Contract for fetching a User entity by its Guid.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IUserService
    {
        Task<User> GetById(Guid id);
    }
}
