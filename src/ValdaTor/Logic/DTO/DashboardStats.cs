/*
 * Totals for the current month and the previous month.
 */
namespace ValdaTor.Logic.DTO
{
    public class DashboardStats
    {
        public decimal CurrentMonth { get; set; }
        public decimal LastMonth { get; set; }
    }
}
