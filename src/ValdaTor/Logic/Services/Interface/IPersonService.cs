namespace ValdaTor.Logic.Services.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface IPersonService
    {
        Task<IEnumerable<PersonDTO>> GetAllPerson();
        Task<PersonDTO> GetPersonBy(Guid id);
        Task<PersonDTO> UpdatePerson(PersonDTO personDTO);
    }
}
