/*
 * Builds and runs the web host. It binds AppSettings and registers EF Core on SQLite, JWT bearer
 * auth, Hangfire with in-memory storage and the app's services. It then seeds reference data once,
 * schedules the notification job every minute and wires the request pipeline. Seeding runs after
 * Build and before Run, so the schema exists before any request arrives.
 */
namespace ValdaTor.Api
{
    using System.Text;
    using Hangfire;
    using Hangfire.InMemory;
    using Microsoft.AspNetCore.Authentication.JwtBearer;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.IdentityModel.Tokens;
    using ValdaTor.Api.MidddleWares;
    using ValdaTor.Api.MidddleWares.Interface;
    using ValdaTor.Logic.CronJob;
    using ValdaTor.Logic.Helpers;
    using ValdaTor.Logic.Helpers.SupportModel;
    using ValdaTor.Logic.Infrastructure.Exceptions;

    public partial class Program
    {
        /// <summary>
        /// These are the State names that Seed inserts. Seeding is skipped once any State row
        /// exists, so editing this list has no effect on a database that is already seeded.
        /// </summary>
        private static readonly string[] States =
        {
            "Abia", "Adamawa", "Akwa Ibom", "Anambra", "Bauchi", "Bayelsa", "Benue", "Borno", "Cross River", "Delta",
            "Ebonyi", "Edo", "Ekiti", "Enugu", "FCT", "Gombe", "Imo", "Jigawa", "Kaduna", "Kano", "Katsina", "Kebbi",
            "Kogi", "Kwara", "Lagos", "Nasarawa", "Niger", "Ogun", "Ondo", "Osun", "Oyo", "Plateau", "Rivers", "Sokoto",
            "Taraba", "Yobe", "Zamfara"
        };

        private static readonly string[] InstitutionTypes = { "University", "Polytechnic", "College of Education" };

        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var settingsSection = builder.Configuration.GetSection("AppSettings");
            var appSettings = settingsSection.Get<AppSettings>();

            builder.Services.Configure<AppSettings>(settingsSection);
            builder.Services.AddControllers(options => options.Filters.Add<AppExceptionFilter>());
            builder.Services.AddDbContext<ValdaTorContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("Default")));
            builder.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer(options =>
            {
                // Keeps claim names exactly as written in the token, so JwtMiddleware can find the
                // short id claim.
                options.MapInboundClaims = false;
                // Issuer and audience are not checked, so the shared Secret is what ties a token
                // to this app.
                options.TokenValidationParameters = new TokenValidationParameters
                {
                    IssuerSigningKey = new SymmetricSecurityKey(Encoding.ASCII.GetBytes(appSettings.Secret)),
                    ValidateIssuer = false,
                    ValidateAudience = false
                };
            });
            builder.Services.AddHangfire(configuration => configuration.UseInMemoryStorage());
            builder.Services.AddHangfireServer();
            builder.Services.AddHttpClient();
            builder.Services.AddScoped<ITestEncryption, TestEncryption>();
            // Every concrete class whose name ends in Service is registered as scoped under each
            // interface it implements. A class that implements no interface is not registered by
            // this loop.
            foreach (var service in typeof(Program).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && t.Name.EndsWith("Service")))
            {
                foreach (var contract in service.GetInterfaces())
                {
                    builder.Services.AddScoped(contract, service);
                }
            }

            var app = builder.Build();
            // A scope is needed to resolve the scoped context outside a request. The scope is
            // disposed once seeding finishes.
            using (var scope = app.Services.CreateScope())
            {
                Seed(scope.ServiceProvider.GetRequiredService<ValdaTorContext>(), appSettings);
            }
            // AddOrUpdate under a fixed id replaces the same recurring job on each start instead
            // of adding a duplicate. With in-memory storage, no job state survives a restart.
            app.Services.GetRequiredService<IRecurringJobManager>().AddOrUpdate<NotificationJob>("notifications", job => job.SendPendingAsync(), Cron.Minutely());

            // Order matters here: authentication fills context.User before JwtMiddleware reads it,
            // and both run before the controllers and their filters.
            app.UseAuthentication();
            app.UseMiddleware<JwtMiddleware>();
            app.UseAuthorization();
            app.MapControllers();
            app.Run();
        }

        private static void Seed(ValdaTorContext context, AppSettings appSettings)
        {
            context.Database.EnsureCreated();
            // States, institution types and the admin user are seeded together, so all of them are
            // skipped whenever any State row is present.
            if (context.Set<State>().Any())
            {
                return;
            }

            context.AddRange(States.Select(name => new State { Name = name }));
            context.AddRange(InstitutionTypes.Select(name => new InstitutionType { Name = name }));
            var person = new Person { FirstName = "Platform", LastName = "Admin", Email = appSettings.AdminUsername, OnboardingStatus = OnboardingStatus.Approved };
            context.Add(new User { Person = person, Username = appSettings.AdminUsername, PasswordHash = SecurityHelper.HashPassword(appSettings.AdminPassword), Role = "1", Active = true });
            context.SaveChanges();
        }
    }
}
