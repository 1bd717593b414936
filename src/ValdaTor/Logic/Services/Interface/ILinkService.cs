namespace ValdaTor.Logic.Services.Interface
{
    using System;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.DTO;

    public interface ILinkService
    {
        Task<Link> GetBy(Expression<Func<Link, bool>> predicate);
    }
}
