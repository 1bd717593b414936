/*
 * Paging summary attached to a PagedList: current page, page size, total pages and total items.
 */
namespace ValdaTor.Logic.RequestFeatures
{
    public class MetaData
    {
        public int CurrentPage { get; set; }
        public int TotalPages { get; set; }
        public int PageSize { get; set; }
        public int TotalCount { get; set; }
    }
}
