/*
 * Links an institution to faculties, lists those links and toggles them, using the same
 * add-missing-then-reload pattern as the department links.
 */
namespace ValdaTor.Logic.Services
{
    public class InstitutionFacultyService : IInstitutionFacultyService
    {
        private readonly ValdaTorContext _context;

        public InstitutionFacultyService(ValdaTorContext context)
        {
            _context = context;
        }

        public async Task<IEnumerable<InstitutionFacultyDTO>> AddInstitutionFaculty(AddInstitutionFacultyDTO dto)
        {
            var rows = _context.Set<InstitutionFaculty>();
            // Only faculty ids not yet linked to this institution are inserted, and duplicates in
            // FacultyIds collapse to one; e.g. existing {4} with requested {4, 5, 5} inserts 5
            // once.
            rows.AddRange(dto.FacultyIds.Except(rows.Where(r => r.InstitutionId == dto.InstitutionId).Select(r => r.FacultyId)).Select(id => new InstitutionFaculty { InstitutionId = dto.InstitutionId, FacultyId = id }));
            await _context.SaveChangesAsync();
            return await GetInstitutionFaculty(dto.InstitutionId, null);
        }

        /// <summary>
        /// A null status returns links in both states; true or false keeps only rows with that
        /// Active value.
        /// </summary>
        public async Task<IEnumerable<InstitutionFacultyDTO>> GetInstitutionFaculty(Guid institutionId, bool? status) =>
            await _context.Set<InstitutionFaculty>().Where(f => f.InstitutionId == institutionId && (status == null || f.Active == status)).ProjectToType<InstitutionFacultyDTO>().ToListAsync();

        /// <summary>
        /// Active is set by a direct database UPDATE; the result is false when no row has the id.
        /// </summary>
        public async Task<bool> ToggleInstitutionFacultyStatus(long id, bool status) =>
            await _context.Set<InstitutionFaculty>().Where(f => f.Id == id).ExecuteUpdateAsync(s => s.SetProperty(f => f.Active, status)) > 0;
    }
}
