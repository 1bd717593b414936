/*
 * Contract for an institution's collections: create, update, lookup by Guid, by name within an
 * institution or by collection key, and paged listing via CollectionParameters. It also serves
 * dashboard data: charts by session and date range, monthly inflow and outflow stats, and a
 * monthly chart.
 */
namespace ValdaTor.Logic.Services.Interface
{
    using ValdaTor.Logic.RequestFeatures;

    public interface ICollectionService
    {
        /// <summary>
        /// Create and update take the acting user id and remote IP address.
        /// </summary>
        Task<CollectionDTO> CreateCollection(CreateCollectionDTO createCollectionDTO, Guid userId, string remoteIpAddress);
        Task<CollectionDTO> GetCollectionById(Guid collectionId);
        Task<CollectionDTO> GetCollectionByName(string collectionName, Guid institutionId);
        Task<CollectionDTO> GetCollectionByCollectionKey(string collectionKey);
        Task<IEnumerable<CollectionDTOAlt>> GetCollectionByInstitution(Guid institutionId);
        Task<CollectionDTO> UpdateCollection(CollectionDTO collectionDTO, Guid userId, string remoteIpAddress);
        Task<PagedList<CollectionDTO>> AllCollectionByInstitution(CollectionParameters collectionParameters);
        Task<IEnumerable<LevelDTO>> GetAllActiveLevelAlt();
        Task<IEnumerable<ChartData>> GetCollectionChart(Guid institutionId, long sessionId, DateTime dateFrom, DateTime dateTo);
        Task<IEnumerable<ChartData>> GetCollectionChartDepartment(Guid institutionId, long sessionId, DateTime dateFrom, DateTime dateTo);
        Task<DashboardStats> GetMonthlyInflowAmount(Guid institutionId);
        Task<DashboardStats> GetMonthlyOutflowAmount(Guid institutionId);
        Task<ChartDataHeader> GetMonthlyCollectionChart(Guid institutionId);
    }
}
