namespace ValdaTor.Logic.Services.Interface
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface IInstitutionTypeService
    {
        Task<IEnumerable<InstitutionTypeDTO>> GetAllInstitutionType();
        Task<InstitutionTypeDTO> GetInstitutionTypeBy(long id);
        Task<InstitutionTypeDTO> UpdateInstitutionType(InstitutionTypeDTO institutionTypeDTO);
        Task<IEnumerable<InstitutionDTO>> GetInstituitionBy(long stateId, long institutionTypeId);
    }
}
