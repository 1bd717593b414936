namespace ValdaTor.Logic.Services.Interface
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface ITellerBankService
    {
        Task<IEnumerable<TellerBankDTO>> GetAll(bool all);
        Task<TellerBankDTO> GetTellerBankBy(long id);
        Task<TellerBankDTO> AddTellerBank(AddTellerBankDTO addTellerBankDTO, string ipAddress);
        Task<TellerBankDTO> UpdateTellerBank(TellerBankDTO tellerBankDTO, string ipAddress);
    }
}
