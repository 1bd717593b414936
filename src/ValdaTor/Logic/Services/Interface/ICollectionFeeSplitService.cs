/*
 * Contract for fee splits of a collection: batch creation, lookup by id or by collection, and
 * deactivation. Writes take the acting user id and remote IP address.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface ICollectionFeeSplitService
    {
        Task<IEnumerable<CollectionFeeSplitDTO>> CreateCollectionFeeSplit(List<CreateCollectionFeeSplitDTO> createCollectionFeeSplitDTOs, Guid userId, string remoteIpAddress);
        Task<CollectionFeeSplitDTO> GetCollectionFeeSplitBy(long collectionFeeSplitId);
        Task<IEnumerable<CollectionFeeSplitDTO>> GetCollectionFeeSplitByCollection(Guid collectionId);
        Task<bool> DeactivateCollectionFeeSplit(long collectionFeeSplitId, Guid userId, string remoteIpAddress);
    }
}
