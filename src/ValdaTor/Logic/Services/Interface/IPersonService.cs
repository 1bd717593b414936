/*
 * Contract for listing persons, getting one by Guid, and updating one.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IPersonService
    {
        Task<IEnumerable<PersonDTO>> GetAllPerson();
        Task<PersonDTO> GetPersonBy(Guid id);
        Task<PersonDTO> UpdatePerson(PersonDTO personDTO);
    }
}
