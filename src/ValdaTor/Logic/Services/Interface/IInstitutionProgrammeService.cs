/*
 * Contract for linking programmes to an institution and listing them, optionally filtered by
 * status.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IInstitutionProgrammeService
    {
        Task<IEnumerable<InstitutionProgrammeDTO>> AddInstitutionProgramme(AddInstitutionProgrammeDTO addInstitutionProgrammeDTO);
        Task<IEnumerable<InstitutionProgrammeDTO>> GetInstitutionProgramme(Guid institutionId, bool? status);
    }
}
