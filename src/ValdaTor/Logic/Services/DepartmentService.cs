/*
 * Department operations map one to one onto CrudService: active list, lookup by id, add, and
 * update, which finds the row by the DTO's own Id.
 */
namespace ValdaTor.Logic.Services
{
    public class DepartmentService : CrudService<Department, DepartmentDTO>, IDepartmentService
    {
        public DepartmentService(ValdaTorContext context) : base(context)
        {
        }

        public Task<IEnumerable<DepartmentDTO>> GetAllActiveDepartmentBy() => All();

        public Task<DepartmentDTO> GetDepartmentBy(long id) => Get(id);

        public Task<DepartmentDTO> AddNewDepartment(DepartmentDTO dto) => Add(dto);

        public Task<DepartmentDTO> UpdateDepartment(DepartmentDTO dto) => Update(dto, dto.Id);
    }
}
