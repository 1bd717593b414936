/*
 * Payment response body: status and message strings plus a data object holding the link.
 */
namespace ValdaTor.Logic.Services.FlutterwaveTransaction.Models
{
    public class FlutterwaveResponse
    {
        public string Status { get; set; }
        public string Message { get; set; }
        public FlutterwaveLink Data { get; set; }
    }
}
