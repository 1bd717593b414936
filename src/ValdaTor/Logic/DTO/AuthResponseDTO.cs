/*
 * Login result with a token and identity fields. InstitutionId is null for a person who has no
 * institution.
 */
namespace ValdaTor.Logic.DTO
{
    public class AuthResponseDTO
    {
        public string Token { get; set; }
        public Guid UserId { get; set; }
        public Guid PersonId { get; set; }
        public string Role { get; set; }
        public string Name { get; set; }
        public Guid? InstitutionId { get; set; }
    }
}
