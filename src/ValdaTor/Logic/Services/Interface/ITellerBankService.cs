/*
 * Contract for teller banks: list with an all flag, get by id, and add or update recording an IP
 * address.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface ITellerBankService
    {
        Task<IEnumerable<TellerBankDTO>> GetAll(bool all);
        Task<TellerBankDTO> GetTellerBankBy(long id);
        Task<TellerBankDTO> AddTellerBank(AddTellerBankDTO addTellerBankDTO, string ipAddress);
        Task<TellerBankDTO> UpdateTellerBank(TellerBankDTO tellerBankDTO, string ipAddress);
    }
}
