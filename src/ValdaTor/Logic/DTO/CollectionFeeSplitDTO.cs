/*
 * View of a stored fee split: the creation fields plus id and active flag.
 */
namespace ValdaTor.Logic.DTO
{
    public class CollectionFeeSplitDTO : CreateCollectionFeeSplitDTO
    {
        public long Id { get; set; }
        public bool Active { get; set; }
    }
}
