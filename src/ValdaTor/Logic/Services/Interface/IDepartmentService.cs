namespace ValdaTor.Logic.Services.Interface
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface IDepartmentService
    {
        Task<IEnumerable<DepartmentDTO>> GetAllActiveDepartmentBy();
        Task<DepartmentDTO> GetDepartmentBy(long id);
        Task<DepartmentDTO> AddNewDepartment(DepartmentDTO departmentDTO);
        Task<DepartmentDTO> UpdateDepartment(DepartmentDTO departmentDTO);
    }
}
