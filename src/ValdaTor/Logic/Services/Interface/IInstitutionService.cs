/*
 * Contract for requesting a new institution API key sent to the given emails.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IInstitutionService
    {
        Task<bool> RequestInstitutionApiKey(Guid institutionId, List<string> emails);
    }
}
