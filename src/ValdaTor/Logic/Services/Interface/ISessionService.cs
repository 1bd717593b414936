/*
 * Contract for session reference data: list, get by id, add and update, all using SessionDTO.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface ISessionService
    {
        Task<IEnumerable<SessionDTO>> GetAllActiveSessionBy();
        Task<SessionDTO> GetSessionBy(long id);
        Task<SessionDTO> AddNewSession(SessionDTO sessionDTO);
        Task<SessionDTO> UpdateSession(SessionDTO sessionDTO);
    }
}
