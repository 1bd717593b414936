/*
 * Contract for level reference data: list, get by id, add, update, plus levels for an institution
 * type, for one institution, and an alternative list.
 */
namespace ValdaTor.Logic.Services.Interface
{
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
