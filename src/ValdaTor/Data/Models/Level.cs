/*
 * Named level, tied to an institution type by id only.
 */
namespace ValdaTor.Data.Models
{
    public class Level : Entity
    {
        public string Name { get; set; }
        public long InstitutionTypeId { get; set; }
    }
}
