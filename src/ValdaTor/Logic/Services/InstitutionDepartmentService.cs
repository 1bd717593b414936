/*
 * Manages links between an institution faculty and departments, and lists them by faculty,
 * institution or collection. Reads go through Find, which filters InstitutionDepartment rows and
 * projects them with Mapster into the requested DTO type inside the query, so only mapped columns
 * are fetched.
 */
namespace ValdaTor.Logic.Services
{
    using System.Linq.Expressions;

    public class InstitutionDepartmentService : IInstitutionDepartmentService
    {
        private readonly ValdaTorContext _context;

        public InstitutionDepartmentService(ValdaTorContext context)
        {
            _context = context;
        }

        public async Task<IEnumerable<InstitutionDepartmentDTO>> AddInstitutionDepartment(AddInstitutionDepartmentDTO dto)
        {
            var rows = _context.Set<InstitutionDepartment>();
            // Except drops department ids already linked to this faculty as well as repeated ids
            // in the request: existing {1, 2} with requested {2, 3, 3} adds only 3. An empty list
            // adds nothing, and SaveChangesAsync then has nothing to write.
            rows.AddRange(dto.DepartmentIds.Except(rows.Where(r => r.InstitutionFacultyId == dto.InstitutionFacultyId).Select(r => r.DepartmentId)).Select(id => new InstitutionDepartment { InstitutionFacultyId = dto.InstitutionFacultyId, DepartmentId = id }));
            await _context.SaveChangesAsync();
            // Returns every link of the faculty, active or not, because status is null.
            return await GetInstitutionDepartment(dto.InstitutionFacultyId, null);
        }

        public Task<IEnumerable<InstitutionDepartmentDTO>> GetInstitutionDepartment(long institutionFacultyId, bool? status) =>
            Find<InstitutionDepartmentDTO>(d => d.InstitutionFacultyId == institutionFacultyId && (status == null || d.Active == status));

        public Task<IEnumerable<InstitutionDepartmentDTO>> GetDepartmentByInstitution(Guid institutionId) => Find<InstitutionDepartmentDTO>(d => d.InstitutionFaculty.InstitutionId == institutionId);

        public Task<IEnumerable<InstitutionDepartmentDTOAlt>> GetDepartmentByCollection(Guid collectionId) =>
            Find<InstitutionDepartmentDTOAlt>(d => _context.Set<CollectionDetail>().Any(c => c.CollectionId == collectionId && c.InstitutionDepartmentId == d.Id));

        /// <summary>
        /// Runs one UPDATE directly in the database without loading or tracking the row; true only
        /// when a row with that id was affected.
        /// </summary>
        public async Task<bool> ToggleInstitutionDepartmentStatus(long id, bool status) =>
            await _context.Set<InstitutionDepartment>().Where(d => d.Id == id).ExecuteUpdateAsync(s => s.SetProperty(d => d.Active, status)) > 0;

        private async Task<IEnumerable<T>> Find<T>(Expression<Func<InstitutionDepartment, bool>> predicate) =>
            await _context.Set<InstitutionDepartment>().Where(predicate).ProjectToType<T>().ToListAsync();
    }
}
