namespace ValdaTor.Logic.Services.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface IInstitutionService
    {
        Task<bool> RequestInstitutionApiKey(Guid institutionId, List<string> emails);
    }
}
