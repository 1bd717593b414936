namespace ValdaTor.Logic.DTO
{
    using System.ComponentModel.DataAnnotations;

    public class InitializeTransactioDto
    {
        [Required]
        public string Gateway { get; set; }
        [Required]
        public string Reference { get; set; }
    }
}
