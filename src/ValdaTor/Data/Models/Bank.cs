/*
 * Bank reference row with a name and a code.
 */
namespace ValdaTor.Data.Models
{
    public class Bank : Entity
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
