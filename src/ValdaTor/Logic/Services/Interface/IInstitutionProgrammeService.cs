namespace ValdaTor.Logic.Services.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface IInstitutionProgrammeService
    {
        Task<IEnumerable<InstitutionProgrammeDTO>> AddInstitutionProgramme(AddInstitutionProgrammeDTO addInstitutionProgrammeDTO);
        Task<IEnumerable<InstitutionProgrammeDTO>> GetInstitutionProgramme(Guid institutionId, bool? status);
    }
}
