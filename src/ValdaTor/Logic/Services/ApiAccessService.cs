/*
 * Looks up API access by key on top of the generic CRUD base; an inactive or unknown key gives
 * null.
 */
namespace ValdaTor.Logic.Services
{
    public class ApiAccessService : CrudService<ApiAccess, ApiAccess>, IApiAccessService
    {
        public ApiAccessService(ValdaTorContext context) : base(context)
        {
        }

        public Task<ApiAccess> GetApiAccessBy(string apiKey) => _context.Set<ApiAccess>().FirstOrDefaultAsync(a => a.ApiKey == apiKey && a.Active);
    }
}
