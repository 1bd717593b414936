/*
 * Contract for creating a collection detail, given the acting user id and remote IP address.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface ICollectionDetailService
    {
        Task<CreateCollectionDetailDTO> CreateCollectionDetail(CreateCollectionDetailDTO createCollectionDetailDTO, Guid userId, string remoteIpAddress);
    }
}
