/*
 * Exposes the shared CrudService list, get-by-id and add operations for programmes.
 */
namespace ValdaTor.Logic.Services
{
    public class ProgrammeService : CrudService<Programme, ProgrammeDTO>, IProgrammeService
    {
        public ProgrammeService(ValdaTorContext context) : base(context)
        {
        }

        public Task<IEnumerable<ProgrammeDTO>> GetAllActiveProgrammeBy() => All();

        public Task<ProgrammeDTO> GetProgrammeBy(long id) => Get(id);

        public Task<ProgrammeDTO> AddNewProgramme(ProgrammeDTO dto) => Add(dto);
    }
}
