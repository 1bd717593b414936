/*
 * Reads and updates people, mapping Person entities to PersonDTO.
 */
namespace ValdaTor.Logic.Services
{
    public class PersonService : IPersonService
    {
        private readonly ValdaTorContext _context;

        public PersonService(ValdaTorContext context)
        {
            _context = context;
        }

        public async Task<IEnumerable<PersonDTO>> GetAllPerson() => await _context.Set<Person>().ProjectToType<PersonDTO>().ToListAsync();

        public async Task<PersonDTO> GetPersonBy(Guid id) => (await _context.Set<Person>().FindAsync(id)).Adapt<PersonDTO>();

        public async Task<PersonDTO> UpdatePerson(PersonDTO dto)
        {
            // An unknown id throws AppException instead of giving a result, unlike GetPersonBy.
            var person = await _context.Set<Person>().FindAsync(dto.Id) ?? throw new AppException("Person not found");
            (person.FirstName, person.LastName, person.Email, person.PhoneNumber) = (dto.FirstName, dto.LastName, dto.Email, dto.PhoneNumber);
            await _context.SaveChangesAsync();
            return person.Adapt<PersonDTO>();
        }
    }
}
