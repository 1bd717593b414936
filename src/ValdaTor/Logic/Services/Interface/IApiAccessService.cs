namespace ValdaTor.Logic.Services.Interface
{
    using System.Threading.Tasks;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.DTO;

    public interface IApiAccessService
    {
        Task<ApiAccess> GetApiAccessBy(string apiKey);
    }
}
