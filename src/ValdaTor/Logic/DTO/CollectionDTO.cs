/*
 * View of a stored collection: the creation fields plus id, key and active flag.
 */
namespace ValdaTor.Logic.DTO
{
    public class CollectionDTO : CreateCollectionDTO
    {
        public Guid Id { get; set; }
        public string CollectionKey { get; set; }
        public bool Active { get; set; }
    }
}
