/*
 * Paging input for one institution's collections; the defaults are page 1 with 10 items.
 */
namespace ValdaTor.Logic.RequestFeatures
{
    public class CollectionParameters
    {
        public Guid InstitutionId { get; set; }
        public int PageNumber { get; set; } = 1;
        public int PageSize { get; set; } = 10;
    }
}
