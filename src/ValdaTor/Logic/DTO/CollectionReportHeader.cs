namespace ValdaTor.Logic.DTO
{
    using System.Collections.Generic;

    public class CollectionReportHeader
    {
        public decimal TotalAmount { get; set; }
        public int TotalCount { get; set; }
        public List<CollectionReportDetail> Details { get; set; }
    }
}
