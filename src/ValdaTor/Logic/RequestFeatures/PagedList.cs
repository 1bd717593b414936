/*
 * A list holding one page of results, with MetaData computed from the total count of all matching
 * rows.
 */
namespace ValdaTor.Logic.RequestFeatures
{
    public class PagedList<T> : List<T>
    {
        public MetaData MetaData { get; set; }

        public PagedList(IEnumerable<T> items, int count, int pageNumber, int pageSize) : base(items)
        {
            // Ceiling rounds a partial page up: 25 items at 10 per page give 3 total pages.
            MetaData = new MetaData
            {
                CurrentPage = pageNumber,
                TotalPages = (int)Math.Ceiling(count / (double)pageSize),
                PageSize = pageSize,
                TotalCount = count
            };
        }
    }
}
