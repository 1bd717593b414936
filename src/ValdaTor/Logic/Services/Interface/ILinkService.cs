/*
 * Contract for fetching one Link that matches a caller-supplied query expression.
 */
namespace ValdaTor.Logic.Services.Interface
{
    using System.Linq.Expressions;

    public interface ILinkService
    {
        Task<Link> GetBy(Expression<Func<Link, bool>> predicate);
    }
}
