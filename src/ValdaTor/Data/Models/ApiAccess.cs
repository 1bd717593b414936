/*
 * Holds an API key and an access token for one institution, with its creation time.
 */
namespace ValdaTor.Data.Models
{
    public class ApiAccess : Entity
    {
        public Guid InstitutionId { get; set; }
        public string ApiKey { get; set; }
        public string AccessToken { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
