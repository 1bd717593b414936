/*
 * Minimal payment call result: a boolean status and a message.
 */
namespace ValdaTor.Logic.DTO
{
    public class PaymentResponseDTO
    {
        public bool Status { get; set; }
        public string Message { get; set; }
    }
}
