/*
 * Returns the first Link matching the caller's expression, or null when none matches; no ordering
 * is applied before taking the first.
 */
namespace ValdaTor.Logic.Services
{
    using System.Linq.Expressions;

    public class LinkService : ILinkService
    {
        private readonly ValdaTorContext _context;

        public LinkService(ValdaTorContext context)
        {
            _context = context;
        }

        public Task<Link> GetBy(Expression<Func<Link, bool>> predicate) => _context.Set<Link>().FirstOrDefaultAsync(predicate);
    }
}
