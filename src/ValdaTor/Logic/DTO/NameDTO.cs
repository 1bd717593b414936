/*
 * Shared id, required name and an Active flag that defaults to true.
 */
namespace ValdaTor.Logic.DTO
{
    public class NameDTO
    {
        public long Id { get; set; }
        [Required]
        public string Name { get; set; }
        public bool Active { get; set; } = true;
    }
}
