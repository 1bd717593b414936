/*
 * Serves level reference data through the inherited CrudService members, adding queries by
 * institution type or by institution and an alphabetical list.
 */
namespace ValdaTor.Logic.Services
{
    public class LevelService : CrudService<Level, LevelDTO>, ILevelService
    {
        public LevelService(ValdaTorContext context) : base(context)
        {
        }

        public Task<IEnumerable<LevelDTO>> GetAllActiveLevelBy() => All();

        public Task<LevelDTO> GetLevelBy(long id) => Get(id);

        public Task<LevelDTO> AddNewLevel(LevelDTO dto) => Add(dto);

        public Task<LevelDTO> UpdateLevel(LevelDTO dto) => Update(dto, dto.Id);

        public Task<IEnumerable<LevelDTO>> GetLevelByInstitutionType(long institutionTypeId) => All(l => l.Active && l.InstitutionTypeId == institutionTypeId);

        /// <summary>
        /// The institution lookup runs as a subquery matching levels whose type equals that
        /// institution's type; an unknown institution id yields an empty list.
        /// </summary>
        public Task<IEnumerable<LevelDTO>> GetLevelByInstitution(Guid institutionId) => All(l => l.Active && _context.Set<Institution>().Any(i => i.Id == institutionId && i.InstitutionTypeId == l.InstitutionTypeId));

        /// <summary>
        /// Sorting by name happens in memory after All returns.
        /// </summary>
        public async Task<IEnumerable<LevelDTO>> GetAllActiveLevelAlt() => (await All()).OrderBy(l => l.Name);
    }
}
