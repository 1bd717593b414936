/*
 * Contract for listing all State entities, returned as entities rather than DTOs.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IStateService
    {
        Task<IEnumerable<State>> GetAllState();
    }
}
