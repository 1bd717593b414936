namespace ValdaTor.Logic.Services.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface ICollectionPlatformService
    {
        Task<CollectionPlatformDTO> CreateCollectionPlatform(CreateCollectionPlatformDTO createCollectionPlatformDTO);
        Task<CollectionPlatformDTO> GetCollectionPlatformBy(long collectionPlatformId);
        Task<IEnumerable<CollectionPlatformDTO>> GetCollectionPlatformByCollection(Guid collectionId);
    }
}
