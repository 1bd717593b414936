/*
 * EF Core context whose model is found by reflection, with a helper that stages audit rows.
 */
namespace ValdaTor.Data
{
    public class ValdaTorContext : DbContext
    {
        public ValdaTorContext(DbContextOptions<ValdaTorContext> options) : base(options)
        {
        }

        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // Every decimal is stored as a double, so amounts round-trip with double precision.
            configurationBuilder.Properties<decimal>().HaveConversion<double>();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Every concrete class in the models namespace becomes an entity, whether or not it
            // derives from Entity.
            foreach (var type in typeof(Entity).Assembly.GetTypes().Where(t => t.Namespace == typeof(Entity).Namespace && t.IsClass && !t.IsAbstract))
            {
                modelBuilder.Entity(type);
            }
        }

        public void Record(Guid? userId, string ipAddress, string action)
        {
            // This only stages the row, which the caller's next SaveChanges writes. Date is in
            // local time.
            Add(new Audit { UserId = userId, IpAddress = ipAddress, Action = action, Date = DateTime.Now });
        }
    }
}
