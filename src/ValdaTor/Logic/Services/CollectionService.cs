/*
 * Manages fee collections for institutions and computes payment totals for dashboards and charts.
 * Create and update both go through Save, which keeps names unique within an institution, records
 * the action and saves. Totals come from Paid, the paid student payments of an institution within
 * a date range, and from Month, which turns an offset from the current month into that month's
 * first day.
 */
namespace ValdaTor.Logic.Services
{
    using ValdaTor.Logic.Helpers;
    using ValdaTor.Logic.RequestFeatures;

    public class CollectionService : ICollectionService
    {
        private readonly ValdaTorContext _context;
        private readonly ILevelService _levelService;

        public CollectionService(ValdaTorContext context, ILevelService levelService)
        {
            _context = context;
            _levelService = levelService;
        }

        private IQueryable<Collection> Collections => _context.Set<Collection>();

        private IQueryable<CollectionDTO> Dtos => Collections.ProjectToType<CollectionDTO>();

        /// <summary>
        /// The Id and a random key of 32 hex characters (16 bytes) are set here, then the DTO's
        /// values are mapped onto that instance.
        /// </summary>
        public Task<CollectionDTO> CreateCollection(CreateCollectionDTO dto, Guid userId, string ip) =>
            Save(_context.Add(dto.Adapt(new Collection { Id = Guid.NewGuid(), CollectionKey = SecurityHelper.NewKey(16), Active = true, DateCreated = DateTime.Now })).Entity, userId, ip, "CreateCollection");

        /// <summary>
        /// InstitutionId and CollectionKey are copied from the stored row onto the DTO before
        /// mapping, so an update cannot move a collection to another institution or change its key.
        /// </summary>
        public async Task<CollectionDTO> UpdateCollection(CollectionDTO dto, Guid userId, string ip)
        {
            var collection = await _context.FindAsync<Collection>(dto.Id) ?? throw new AppException("Collection not found");
            dto.InstitutionId = collection.InstitutionId;
            dto.CollectionKey = collection.CollectionKey;
            return await Save(dto.Adapt(collection), userId, ip, "UpdateCollection");
        }

        public Task<CollectionDTO> GetCollectionById(Guid id) => Dtos.FirstOrDefaultAsync(c => c.Id == id);

        public Task<CollectionDTO> GetCollectionByName(string name, Guid institutionId) => Dtos.FirstOrDefaultAsync(c => c.Name == name && c.InstitutionId == institutionId);

        public Task<CollectionDTO> GetCollectionByCollectionKey(string key) => Dtos.FirstOrDefaultAsync(c => c.CollectionKey == key);

        public async Task<IEnumerable<CollectionDTOAlt>> GetCollectionByInstitution(Guid institutionId) =>
            await Collections.Where(c => c.InstitutionId == institutionId).ProjectToType<CollectionDTOAlt>().ToListAsync();

        /// <summary>
        /// Ordering by creation date gives the pages a fixed order. Page 3 of size 10 skips 20 rows
        /// and takes 10. The count comes from the unpaged query for MetaData.
        /// </summary>
        public async Task<PagedList<CollectionDTO>> AllCollectionByInstitution(CollectionParameters p)
        {
            var all = Collections.Where(c => c.InstitutionId == p.InstitutionId).OrderBy(c => c.DateCreated);
            var page = await all.Skip((p.PageNumber - 1) * p.PageSize).Take(p.PageSize).ProjectToType<CollectionDTO>().ToListAsync();
            return new PagedList<CollectionDTO>(page, await all.CountAsync(), p.PageNumber, p.PageSize);
        }

        public Task<IEnumerable<LevelDTO>> GetAllActiveLevelAlt() => _levelService.GetAllActiveLevelAlt();

        /// <summary>
        /// One entry per collection of the session, summing payments paid within from and to; a
        /// default to leaves the range open at the end.
        /// </summary>
        public async Task<IEnumerable<ChartData>> GetCollectionChart(Guid institutionId, long sessionId, DateTime from, DateTime to) =>
            await Collections.Where(c => c.InstitutionId == institutionId && c.SessionId == sessionId)
                .Select(c => new ChartData { Label = c.Name, Amount = Paid(institutionId, from, to).Where(p => p.CollectionId == c.Id).Sum(p => p.Amount) }).ToListAsync();

        /// <summary>
        /// One entry per department in the institution's faculties; the session filter applies
        /// through each payment's collection.
        /// </summary>
        public async Task<IEnumerable<ChartData>> GetCollectionChartDepartment(Guid institutionId, long sessionId, DateTime from, DateTime to) =>
            await _context.Set<InstitutionDepartment>().Where(d => d.InstitutionFaculty.InstitutionId == institutionId).Select(d => new ChartData
            {
                Label = d.Department.Name,
                Amount = Paid(institutionId, from, to).Where(p => p.InstitutionDepartmentId == d.Id && p.Collection.SessionId == sessionId).Sum(p => p.Amount)
            }).ToListAsync();

        public Task<DashboardStats> GetMonthlyInflowAmount(Guid institutionId) => Stats(month => Inflow(institutionId, month));

        public Task<DashboardStats> GetMonthlyOutflowAmount(Guid institutionId) => Stats(month => Outflow(institutionId, month));

        public async Task<ChartDataHeader> GetMonthlyCollectionChart(Guid institutionId)
        {
            var data = new List<ChartData>();
            // Offsets run from 1 minus the current month for 12 steps, covering January to
            // December of this year. When the current month is 3, the offsets -2 to 9 label
            // January to December. Each month awaits its own query.
            foreach (var month in Enumerable.Range(1 - DateTime.Today.Month, 12))
            {
                data.Add(new ChartData { Label = Month(month).ToString("MMMM"), Amount = await Inflow(institutionId, month) });
            }

            return new ChartDataHeader { Total = data.Sum(d => d.Amount), Data = data };
        }

        /// <summary>
        /// The name must be unique within the institution. The collection's own row is excluded, so
        /// an unchanged name passes on update. A clash throws before anything is saved.
        /// </summary>
        private async Task<CollectionDTO> Save(Collection collection, Guid userId, string ip, string action)
        {
            if (await Collections.AnyAsync(c => c.InstitutionId == collection.InstitutionId && c.Name == collection.Name && c.Id != collection.Id))
            {
                throw new AppException("Collection name already in use");
            }

            _context.Record(userId, ip, action);
            await _context.SaveChangesAsync();
            return collection.Adapt<CollectionDTO>();
        }

        /// <summary>
        /// Offset 0 is the current month and -1 the previous one.
        /// </summary>
        private static async Task<DashboardStats> Stats(Func<int, Task<decimal>> sum) => new DashboardStats { CurrentMonth = await sum(0), LastMonth = await sum(-1) };

        /// <summary>
        /// Steps back to the 1st of the current month, then moves by offset months. On the 15th,
        /// offset -1 gives the 1st of the previous month.
        /// </summary>
        private static DateTime Month(int offset) => DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(offset);

        /// <summary>
        /// The range ends on the month's last day. Paid compares only the date part there, so
        /// payments at any time on that day count.
        /// </summary>
        private Task<decimal> Inflow(Guid institutionId, int month) => Paid(institutionId, Month(month), Month(month + 1).AddDays(-1)).SumAsync(p => p.Amount);

        /// <summary>
        /// Sums splits to non-primary vendors over a half-open range, from the month's first day up
        /// to the next month's first day.
        /// </summary>
        private Task<decimal> Outflow(Guid institutionId, int month) => _context.Set<PaymentSplit>()
            .Where(s => !s.VendorBankDetail.Vendor.IsPrimary && s.StudentPayment.Collection.InstitutionId == institutionId && s.Date >= Month(month) && s.Date < Month(month + 1)).SumAsync(s => s.Amount);

        /// <summary>
        /// to == default switches off the upper bound. The lower bound compares the full DatePaid
        /// timestamp, while the upper bound compares only its date part.
        /// </summary>
        private IQueryable<StudentPayment> Paid(Guid institutionId, DateTime from, DateTime to) =>
            _context.Set<StudentPayment>().Where(p => p.IsPaid && p.Collection.InstitutionId == institutionId && p.DatePaid >= from && (to == default || p.DatePaid.Value.Date <= to));
    }
}
