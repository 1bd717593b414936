/*
 * Data block of the payment response; read with snake_case, link fills Link.
 */
namespace ValdaTor.Logic.Services.FlutterwaveTransaction.Models
{
    public class FlutterwaveLink
    {
        public string Link { get; set; }
    }
}
