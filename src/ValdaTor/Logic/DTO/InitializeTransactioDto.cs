namespace ValdaTor.Logic.DTO
{
    public class InitializeTransactioDto
    {
        [Required]
        public string Gateway { get; set; }
        [Required]
        public string Reference { get; set; }
    }
}
