/*
 * Named session that collections and student payments refer to.
 */
namespace ValdaTor.Data.Models
{
    public class Session : Entity
    {
        public string Name { get; set; }
    }
}
