/*
 * Institution sign-up form that extends the new-user fields. Both ids must be at least 1, so zero
 * or omitted values are rejected.
 */
namespace ValdaTor.Logic.DTO
{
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
