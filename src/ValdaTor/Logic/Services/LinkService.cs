namespace ValdaTor.Logic.Services
{
    using System;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Microsoft.EntityFrameworkCore;
    using ValdaTor.Data;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.Services.Interface;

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
