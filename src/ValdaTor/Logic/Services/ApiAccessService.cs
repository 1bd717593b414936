namespace ValdaTor.Logic.Services
{
    using System.Threading.Tasks;
    using Microsoft.EntityFrameworkCore;
    using ValdaTor.Data;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.Services.Interface;

    public class ApiAccessService : CrudService<ApiAccess, ApiAccess>, IApiAccessService
    {
        public ApiAccessService(ValdaTorContext context) : base(context)
        {
        }

        public Task<ApiAccess> GetApiAccessBy(string apiKey) => _context.Set<ApiAccess>().FirstOrDefaultAsync(a => a.ApiKey == apiKey && a.Active);
    }
}
