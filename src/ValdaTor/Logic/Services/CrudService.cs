/*
 * Generic base for services that map between an entity and a DTO with Mapster; subclasses expose
 * these protected helpers under their own method names.
 */
namespace ValdaTor.Logic.Services
{
    using System.Linq.Expressions;

    public abstract class CrudService<TEntity, TDto> where TEntity : Entity
    {
        protected readonly ValdaTorContext _context;

        protected CrudService(ValdaTorContext context)
        {
            _context = context;
        }

        protected async Task<IEnumerable<TDto>> All(Expression<Func<TEntity, bool>> predicate = null)
        {
            // With no predicate, only active rows are returned; a supplied predicate replaces that
            // filter entirely.
            var entities = await _context.Set<TEntity>().Where(predicate ?? (e => e.Active)).ToListAsync();
            return entities.Adapt<List<TDto>>();
        }

        protected async Task<TDto> Get(long id) => (await _context.Set<TEntity>().FindAsync(id)).Adapt<TDto>();

        protected async Task<TDto> Add(TDto dto)
        {
            var entity = dto.Adapt<TEntity>();
            // Zeroing Id makes the key come from the save rather than from whatever id the DTO
            // carried.
            entity.Id = 0;
            _context.Add(entity);
            await _context.SaveChangesAsync();
            return entity.Adapt<TDto>();
        }

        protected async Task<TDto> Update(TDto dto, long id)
        {
            // An unknown id throws AppException, which AppExceptionFilter returns to clients as a
            // 400.
            var entity = await _context.Set<TEntity>().FindAsync(id) ?? throw new AppException("Record not found");
            dto.Adapt(entity);
            await _context.SaveChangesAsync();
            return entity.Adapt<TDto>();
        }
    }
}
