/*
 * A school keyed by Guid, with its type, state, registration details and a stored document path.
 * Active defaults to false, so a new institution is inactive until the flag is set.
 */
namespace ValdaTor.Data.Models
{
    public class Institution
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public long InstitutionTypeId { get; set; }
        public InstitutionType InstitutionType { get; set; }
        public long StateId { get; set; }
        public State State { get; set; }
        public string RegistrationNumber { get; set; }
        public string Address { get; set; }
        public string DocumentRoute { get; set; }
        public bool Active { get; set; }
        public DateTime DateCreated { get; set; }
    }
}
