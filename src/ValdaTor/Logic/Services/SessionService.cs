/*
 * Exposes the shared CrudService list, get, add and update operations for sessions; an update is
 * keyed by the DTO's own Id.
 */
namespace ValdaTor.Logic.Services
{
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
