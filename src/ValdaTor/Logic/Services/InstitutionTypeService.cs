/*
 * Reads and updates institution types through the inherited CrudService members, and lists
 * institutions matching both a state and an institution type.
 */
namespace ValdaTor.Logic.Services
{
    public class InstitutionTypeService : CrudService<InstitutionType, InstitutionTypeDTO>, IInstitutionTypeService
    {
        public InstitutionTypeService(ValdaTorContext context) : base(context)
        {
        }

        public Task<IEnumerable<InstitutionTypeDTO>> GetAllInstitutionType() => All();

        public Task<InstitutionTypeDTO> GetInstitutionTypeBy(long id) => Get(id);

        public Task<InstitutionTypeDTO> UpdateInstitutionType(InstitutionTypeDTO institutionTypeDTO) => Update(institutionTypeDTO, institutionTypeDTO.Id);

        public async Task<IEnumerable<InstitutionDTO>> GetInstitutionBy(long stateId, long institutionTypeId)
        {
            // Entities are loaded in full and then mapped in memory with Mapster; no Active filter
            // is applied.
            var institutions = await _context.Set<Institution>().Where(i => i.StateId == stateId && i.InstitutionTypeId == institutionTypeId).ToListAsync();
            return institutions.Adapt<List<InstitutionDTO>>();
        }
    }
}
