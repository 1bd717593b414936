/*
 * Contract for reading and updating institution types and listing institutions by state id and
 * institution type id.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IInstitutionTypeService
    {
        Task<IEnumerable<InstitutionTypeDTO>> GetAllInstitutionType();
        Task<InstitutionTypeDTO> GetInstitutionTypeBy(long id);
        Task<InstitutionTypeDTO> UpdateInstitutionType(InstitutionTypeDTO institutionTypeDTO);
        Task<IEnumerable<InstitutionDTO>> GetInstitutionBy(long stateId, long institutionTypeId);
    }
}
