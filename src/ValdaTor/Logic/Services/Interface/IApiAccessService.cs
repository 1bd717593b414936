/*
 * Contract for looking up an API access record by its key string.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IApiAccessService
    {
        Task<ApiAccess> GetApiAccessBy(string apiKey);
    }
}
