/*
 * State name. Program seeds the full list on first start.
 */
namespace ValdaTor.Data.Models
{
    public class State : Entity
    {
        public string Name { get; set; }
    }
}
