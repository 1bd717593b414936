/*
 * Creates collection details through CrudService.Add. Record runs before Add, so anything it
 * tracks is written by Add's SaveChangesAsync.
 */
namespace ValdaTor.Logic.Services
{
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
