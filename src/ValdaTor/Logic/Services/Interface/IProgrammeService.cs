/*
 * Contract for adding programmes, listing active ones and getting one by id.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IProgrammeService
    {
        Task<ProgrammeDTO> AddNewProgramme(ProgrammeDTO programmeDTO);
        Task<IEnumerable<ProgrammeDTO>> GetAllActiveProgrammeBy();
        Task<ProgrammeDTO> GetProgrammeBy(long id);
    }
}
