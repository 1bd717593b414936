namespace ValdaTor.Logic.Services
{
    using System;
    using System.Threading.Tasks;
    using ValdaTor.Data;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.DTO;
    using ValdaTor.Logic.Services.Interface;

    public class CollectionDetailService : CrudService<CollectionDetail, CreateCollectionDetailDTO>, ICollectionDetailService
    {
        public CollectionDetailService(ValdaTorContext context) : base(context)
        {
        }

        public Task<CreateCollectionDetailDTO> CreateCollectionDetail(CreateCollectionDetailDTO dto, Guid userId, string ip)
        {
            _context.Record(userId, ip, "CreateCollectionDetail");
            return Add(dto);
        }
    }
}
