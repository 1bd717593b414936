/*
 * Institution view that gives type and state by id only, without the document path or creation
 * date.
 */
namespace ValdaTor.Logic.DTO
{
    public class InstitutionDTO
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public long InstitutionTypeId { get; set; }
        public long StateId { get; set; }
        public string RegistrationNumber { get; set; }
        public string Address { get; set; }
        public bool Active { get; set; }
    }
}
