/*
 * Contract for listing tellers, optionally by teller bank, and getting one.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface ITellerPersonService
    {
        Task<IEnumerable<TellerPersonDTO>> GetAll(long? tellerBankId);
        Task<TellerPersonDTO> GetTellerBy(Guid personId);
    }
}
