/*
 * New-user input plus the institution that the user joins.
 */
namespace ValdaTor.Logic.DTO
{
    public class AddInstitutionUserDTO : NewUserDTO
    {
        public Guid InstitutionId { get; set; }
    }
}
