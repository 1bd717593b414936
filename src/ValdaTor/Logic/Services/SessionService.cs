namespace ValdaTor.Logic.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Data;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.DTO;
    using ValdaTor.Logic.Services.Interface;

    public class SessionService : CrudService<Session, SessionDTO>, ISessionService
    {
        public SessionService(ValdaTorContext context) : base(context)
        {
        }

        public Task<IEnumerable<SessionDTO>> GetAllActiveSessionBy() => All();

        public Task<SessionDTO> GetSessionBy(long id) => Get(id);

        public Task<SessionDTO> AddNewSession(SessionDTO dto) => Add(dto);

        public Task<SessionDTO> UpdateSession(SessionDTO dto) => Update(dto, dto.Id);
    }
}
