/*
 * Institution category. Program seeds three of these names on first start.
 */
namespace ValdaTor.Data.Models
{
    public class InstitutionType : Entity
    {
        public string Name { get; set; }
    }
}
