/*
 * The NameDTO fields plus the institution type id.
 */
namespace ValdaTor.Logic.DTO
{
    public class LevelDTO : NameDTO
    {
        public long InstitutionTypeId { get; set; }
    }
}
