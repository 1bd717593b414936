/*
 * Attaches programmes to an institution and lists them, inserting only programme ids not already
 * linked and then returning the institution's full list.
 */
namespace ValdaTor.Logic.Services
{
    public class InstitutionProgrammeService : IInstitutionProgrammeService
    {
        private readonly ValdaTorContext _context;

        public InstitutionProgrammeService(ValdaTorContext context)
        {
            _context = context;
        }

        public async Task<IEnumerable<InstitutionProgrammeDTO>> AddInstitutionProgramme(AddInstitutionProgrammeDTO dto)
        {
            var rows = _context.Set<InstitutionProgramme>();
            // Except also removes repeated ids in the request, so a single call never inserts the
            // same programme twice.
            rows.AddRange(dto.ProgrammeIds.Except(rows.Where(r => r.InstitutionId == dto.InstitutionId).Select(r => r.ProgrammeId)).Select(id => new InstitutionProgramme { InstitutionId = dto.InstitutionId, ProgrammeId = id }));
            await _context.SaveChangesAsync();
            return await GetInstitutionProgramme(dto.InstitutionId, null);
        }

        /// <summary>
        /// Rows are projected to the DTO inside the query; a null status skips the Active filter.
        /// </summary>
        public async Task<IEnumerable<InstitutionProgrammeDTO>> GetInstitutionProgramme(Guid institutionId, bool? status) =>
            await _context.Set<InstitutionProgramme>().Where(p => p.InstitutionId == institutionId && (status == null || p.Active == status)).ProjectToType<InstitutionProgrammeDTO>().ToListAsync();
    }
}
