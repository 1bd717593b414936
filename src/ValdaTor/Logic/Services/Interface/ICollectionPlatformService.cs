/*
 * Contract for creating collection platforms and reading them by numeric id or by their
 * collection's Guid.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface ICollectionPlatformService
    {
        Task<CollectionPlatformDTO> CreateCollectionPlatform(CreateCollectionPlatformDTO createCollectionPlatformDTO);
        Task<CollectionPlatformDTO> GetCollectionPlatformBy(long collectionPlatformId);
        Task<IEnumerable<CollectionPlatformDTO>> GetCollectionPlatformByCollection(Guid collectionId);
    }
}
