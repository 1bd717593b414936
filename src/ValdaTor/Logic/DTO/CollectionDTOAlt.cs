/*
 * Compact collection row for lists, with the session name in place of the session id.
 */
namespace ValdaTor.Logic.DTO
{
    public class CollectionDTOAlt
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string SessionName { get; set; }
        public string CollectionKey { get; set; }
        public bool Active { get; set; }
    }
}
