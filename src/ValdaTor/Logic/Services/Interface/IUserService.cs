namespace ValdaTor.Logic.Services.Interface
{
    using System;
    using System.Threading.Tasks;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.DTO;

    public interface IUserService
    {
        Task<User> GetById(Guid id);
    }
}
