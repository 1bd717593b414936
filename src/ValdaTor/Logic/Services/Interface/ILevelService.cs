namespace ValdaTor.Logic.Services.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface ILevelService
    {
        Task<IEnumerable<LevelDTO>> GetAllActiveLevelBy();
        Task<LevelDTO> GetLevelBy(long id);
        Task<IEnumerable<LevelDTO>> GetLevelByInstitutionType(long institutionTypeId);
        Task<LevelDTO> AddNewLevel(LevelDTO levelDTO);
        Task<LevelDTO> UpdateLevel(LevelDTO levelDTO);
        Task<IEnumerable<LevelDTO>> GetAllActiveLevelAlt();
        Task<IEnumerable<LevelDTO>> GetLevelByInstitution(Guid institutionId);
    }
}
