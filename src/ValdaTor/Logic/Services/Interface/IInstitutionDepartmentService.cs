/*
 * Contract for department links of an institution faculty: add a batch, list by faculty with an
 * optional status, list by institution or collection, and toggle one link's status.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IInstitutionDepartmentService
    {
        Task<IEnumerable<InstitutionDepartmentDTO>> AddInstitutionDepartment(AddInstitutionDepartmentDTO addInstitutionDepartmentDTO);
        Task<IEnumerable<InstitutionDepartmentDTO>> GetInstitutionDepartment(long institutionFacultyId, bool? status);
        Task<IEnumerable<InstitutionDepartmentDTO>> GetDepartmentByInstitution(Guid institutionId);
        Task<IEnumerable<InstitutionDepartmentDTOAlt>> GetDepartmentByCollection(Guid collectionId);
        Task<bool> ToggleInstitutionDepartmentStatus(long institutionDepartmentId, bool status);
    }
}
