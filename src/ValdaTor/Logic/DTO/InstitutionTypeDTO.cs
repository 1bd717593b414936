/*
 * Institution type input where Name is required.
 */
namespace ValdaTor.Logic.DTO
{
    public class InstitutionTypeDTO
    {
        public long Id { get; set; }
        [Required]
        public string Name { get; set; }
    }
}
