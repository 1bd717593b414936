/*
 * Fee split records for collections: bulk creation saved with an audit record in one write,
 * lookups by id or by collection, and soft deactivation through the Active flag.
 */
namespace ValdaTor.Logic.Services
{
    public class CollectionFeeSplitService : CrudService<CollectionFeeSplit, CollectionFeeSplitDTO>, ICollectionFeeSplitService
    {
        public CollectionFeeSplitService(ValdaTorContext context) : base(context)
        {
        }

        public async Task<IEnumerable<CollectionFeeSplitDTO>> CreateCollectionFeeSplit(List<CreateCollectionFeeSplitDTO> dtos, Guid userId, string ip)
        {
            // All splits and the record are written in one SaveChangesAsync, and the returned DTOs
            // are mapped from the saved entities, so they carry the ids assigned on save.
            var splits = dtos.Adapt<List<CollectionFeeSplit>>();
            _context.AddRange(splits);
            _context.Record(userId, ip, "CreateCollectionFeeSplit");
            await _context.SaveChangesAsync();
            return splits.Adapt<List<CollectionFeeSplitDTO>>();
        }

        public Task<CollectionFeeSplitDTO> GetCollectionFeeSplitBy(long id) => Get(id);

        /// <summary>
        /// Returns only the collection's active splits.
        /// </summary>
        public Task<IEnumerable<CollectionFeeSplitDTO>> GetCollectionFeeSplitByCollection(Guid collectionId) => All(s => s.Active && s.CollectionId == collectionId);

        /// <summary>
        /// Returns false when the id is unknown or the save writes nothing. The Record call runs in
        /// either case, but it is saved only when the split exists.
        /// </summary>
        public async Task<bool> DeactivateCollectionFeeSplit(long id, Guid userId, string ip)
        {
            var split = await _context.FindAsync<CollectionFeeSplit>(id);
            split?.Active = false;
            _context.Record(userId, ip, "DeactivateCollectionFeeSplit");
            return split != null && await _context.SaveChangesAsync() > 0;
        }
    }
}
