namespace ValdaTor.Logic.Services.Interface
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface ISessionService
    {
        Task<IEnumerable<SessionDTO>> GetAllActiveSessionBy();
        Task<SessionDTO> GetSessionBy(long id);
        Task<SessionDTO> AddNewSession(SessionDTO sessionDTO);
        Task<SessionDTO> UpdateSession(SessionDTO sessionDTO);
    }
}
