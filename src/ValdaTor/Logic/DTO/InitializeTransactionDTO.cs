/*
 * Gateway name and reference, both required.
 */
namespace ValdaTor.Logic.DTO
{
    public class InitializeTransactionDTO
    {
        [Required]
        public string Gateway { get; set; }
        [Required]
        public string Reference { get; set; }
    }
}
