/*
 * Contract for department reference data: list active ones, get by id, add and update, each using
 * DepartmentDTO.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IDepartmentService
    {
        Task<IEnumerable<DepartmentDTO>> GetAllActiveDepartmentBy();
        Task<DepartmentDTO> GetDepartmentBy(long id);
        Task<DepartmentDTO> AddNewDepartment(DepartmentDTO departmentDTO);
        Task<DepartmentDTO> UpdateDepartment(DepartmentDTO departmentDTO);
    }
}
