namespace ValdaTor.Logic.DTO
{
    using System.ComponentModel.DataAnnotations;

    public class SignUpDTO : NewUserDTO
    {
        [Required]
        public string InstitutionName { get; set; }
        [Range(1, long.MaxValue)]
        public long InstitutionTypeId { get; set; }
        [Range(1, long.MaxValue)]
        public long StateId { get; set; }
    }
}
