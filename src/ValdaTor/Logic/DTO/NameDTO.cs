namespace ValdaTor.Logic.DTO
{
    using System.ComponentModel.DataAnnotations;

    public class NameDTO
    {
        public long Id { get; set; }
        [Required]
        public string Name { get; set; }
        public bool Active { get; set; } = true;
    }
}
