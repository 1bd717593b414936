namespace ValdaTor.Logic.DTO
{
    using System.Collections.Generic;

    public class ChartDataHeader
    {
        public decimal Total { get; set; }
        public List<ChartData> Data { get; set; }
    }
}
