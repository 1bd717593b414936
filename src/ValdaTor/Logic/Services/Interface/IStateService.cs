namespace ValdaTor.Logic.Services.Interface
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.DTO;

    public interface IStateService
    {
        Task<IEnumerable<State>> GetAllState();
    }
}
