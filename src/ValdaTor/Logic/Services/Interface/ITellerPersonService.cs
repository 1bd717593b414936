namespace ValdaTor.Logic.Services.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface ITellerPersonService
    {
        Task<IEnumerable<TellerPersonDTO>> GetAll(long? tellerBankId);
        Task<TellerPersonDTO> GetTellerBy(Guid personId);
    }
}
