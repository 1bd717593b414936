namespace ValdaTor.Logic.Services.Interface
{
    using System;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface ICollectionDetailService
    {
        Task<CreateCollectionDetailDTO> CreateCollectionDetail(CreateCollectionDetailDTO createCollectionDetailDTO, Guid userId, string remoteIpAddress);
    }
}
