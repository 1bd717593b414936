/*
 * Report totals alongside the detail rows they summarise.
 */
namespace ValdaTor.Logic.DTO
{
    public class CollectionReportHeader
    {
        public decimal TotalAmount { get; set; }
        public int TotalCount { get; set; }
        public List<CollectionReportDetail> Details { get; set; }
    }
}
