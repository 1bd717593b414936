/*
 * Exposes faculty list, lookup, add and update by forwarding each call to the inherited
 * CrudService members for Faculty and FacultyDTO, updating by the DTO's own Id.
 */
namespace ValdaTor.Logic.Services
{
    public class FacultyService : CrudService<Faculty, FacultyDTO>, IFacultyService
    {
        public FacultyService(ValdaTorContext context) : base(context)
        {
        }

        public Task<IEnumerable<FacultyDTO>> GetAllActiveFacultyBy() => All();

        public Task<FacultyDTO> GetFacultyBy(long id) => Get(id);

        public Task<FacultyDTO> AddNewFaculty(FacultyDTO dto) => Add(dto);

        public Task<FacultyDTO> UpdateFaculty(FacultyDTO dto) => Update(dto, dto.Id);
    }
}
