/*
 * Contract for faculty links of an institution: add a batch, list with an optional status filter,
 * and toggle one link.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IInstitutionFacultyService
    {
        Task<IEnumerable<InstitutionFacultyDTO>> AddInstitutionFaculty(AddInstitutionFacultyDTO addInstitutionFacultyDTO);
        Task<IEnumerable<InstitutionFacultyDTO>> GetInstitutionFaculty(Guid institutionId, bool? status);
        Task<bool> ToggleInstitutionFacultyStatus(long institutionFacultyId, bool status);
    }
}
