namespace ValdaTor.Logic.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Data;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.DTO;
    using ValdaTor.Logic.Services.Interface;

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
