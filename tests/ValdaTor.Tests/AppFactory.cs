/*
 * Test host for the API. Each factory instance gets its own temp folder, which holds the database
 * file and the mail pickup directory, set through configuration overrides; test classes sharing
 * one factory share that database. Helpers run code in a fresh DI scope, seed schools and encrypt
 * login payloads the way Login expects. They also build clients with portal keys or with a bearer
 * token from a real login.
 */
namespace ValdaTor.Tests
{
    using System.IO;
    using System.Net.Http.Headers;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Mvc.Testing;
    using Microsoft.Extensions.DependencyInjection;
    using Newtonsoft.Json;
    using ValdaTor.Api;
    using ValdaTor.Api.MidddleWares.Interface;
    using ValdaTor.Data;

    public class AppFactory : WebApplicationFactory<Program>
    {
        public const string AdminUsername = "admin@valdator.example";
        public const string AdminPassword = "Admin@12345";

        /// <summary>
        /// The new Guid in the folder name keeps separate factories from sharing files.
        /// </summary>
        public string Folder { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "valdator-" + Guid.NewGuid())).FullName;

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:Default", "Data Source=" + Path.Combine(Folder, "test.db"));
            builder.UseSetting("AppSettings:MailPickupDirectory", Path.Combine(Folder, "mails"));
        }

        public T Use<T>(Func<IServiceProvider, T> action)
        {
            // The scope, and the context it resolves, is disposed when the call returns, so the
            // callback must finish its work, including SaveChanges, inside it.
            using var scope = Services.CreateScope();
            return action(scope.ServiceProvider);
        }

        public School SeedSchool(string tag) => Db(db => new School(db, tag));

        public T Db<T>(Func<ValdaTorContext, T> query) => Use(s => query(s.GetRequiredService<ValdaTorContext>()));

        public string Encrypt(object payload) => Use(s => s.GetRequiredService<ITestEncryption>().AESEncryptWithVector(JsonConvert.SerializeObject(payload)));

        public Task<HttpResponseMessage> Login(string username, string password)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, "/api/Account/Login");
            // The credentials travel in an encrypted encryptedpayload header, not in the body.
            request.Headers.Add("encryptedpayload", Encrypt(new { Username = username, Password = password }));
            return CreateClient().SendAsync(request);
        }

        public HttpClient PortalClient(string apiKey, string collectionKey)
        {
            var client = CreateClient();
            client.DefaultRequestHeaders.Add("apiKey", apiKey);
            // The same key is sent under two header names.
            client.DefaultRequestHeaders.Add("API-KEY", apiKey);
            client.DefaultRequestHeaders.Add("collectionKey", collectionKey);
            return client;
        }

        public async Task<HttpClient> SignIn(string username = AdminUsername, string password = AdminPassword)
        {
            var response = await Login(username, password);
            // A failed login throws here, so tests that call SignIn fail at that point.
            response.EnsureSuccessStatusCode();
            var auth = await response.Content.ReadFromJsonAsync<AuthResponseDTO>();
            var client = CreateClient();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", auth.Token);
            return client;
        }
    }
}
