/*
 * Chart series together with its overall total.
 */
namespace ValdaTor.Logic.DTO
{
    public class ChartDataHeader
    {
        public decimal Total { get; set; }
        public List<ChartData> Data { get; set; }
    }
}
