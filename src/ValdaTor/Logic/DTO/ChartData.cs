/*
 * One labelled amount in a chart series.
 */
namespace ValdaTor.Logic.DTO
{
    public class ChartData
    {
        public string Label { get; set; }
        public decimal Amount { get; set; }
    }
}
