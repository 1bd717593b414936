/*
 * Reads collection platforms through a Mapster projection of the context. Creation adds the row
 * through CrudService, then re-reads it by its new id through that projection.
 */
namespace ValdaTor.Logic.Services
{
    public class CollectionPlatformService : CrudService<CollectionPlatform, CollectionPlatformDTO>, ICollectionPlatformService
    {
        public CollectionPlatformService(ValdaTorContext context) : base(context)
        {
        }

        public async Task<CollectionPlatformDTO> CreateCollectionPlatform(CreateCollectionPlatformDTO dto) => await GetCollectionPlatformBy((await Add(dto.Adapt<CollectionPlatformDTO>())).Id);

        /// <summary>
        /// Returns null when no platform has that id.
        /// </summary>
        public Task<CollectionPlatformDTO> GetCollectionPlatformBy(long id) => Platforms.FirstOrDefaultAsync(p => p.Id == id);

        public async Task<IEnumerable<CollectionPlatformDTO>> GetCollectionPlatformByCollection(Guid collectionId) => await Platforms.Where(p => p.CollectionId == collectionId).ToListAsync();

        private IQueryable<CollectionPlatformDTO> Platforms => _context.Set<CollectionPlatform>().ProjectToType<CollectionPlatformDTO>();
    }
}
