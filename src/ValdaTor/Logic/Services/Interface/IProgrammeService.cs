namespace ValdaTor.Logic.Services.Interface
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface IProgrammeService
    {
        Task<ProgrammeDTO> AddNewProgramme(ProgrammeDTO programmeDTO);
        Task<IEnumerable<ProgrammeDTO>> GetAllActiveProgrammeBy();
        Task<ProgrammeDTO> GetProgrammeBy(long id);
    }
}
