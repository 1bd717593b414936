/*
 * Base class for rows with a long key. Active defaults to true for new instances.
 */
namespace ValdaTor.Data.Models
{
    public abstract class Entity
    {
        public long Id { get; set; }
        public bool Active { get; set; } = true;
    }
}
