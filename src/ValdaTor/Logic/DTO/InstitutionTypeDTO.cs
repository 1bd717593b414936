namespace ValdaTor.Logic.DTO
{
    using System.ComponentModel.DataAnnotations;

    public class InstitutionTypeDTO
    {
        public long Id { get; set; }
        [Required]
        public string Name { get; set; }
    }
}
