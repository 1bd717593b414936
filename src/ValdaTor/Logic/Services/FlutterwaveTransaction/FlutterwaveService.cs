/*
 * Starts a Flutterwave payment by posting a snake_case JSON request to the configured base URL and
 * reading back status, message and link. The secret key, base URL and redirect URL come from
 * AppSettings, read once at construction.
 */
namespace ValdaTor.Logic.Services.FlutterwaveTransaction
{
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Net.Http.Json;
    using System.Text.Json;
    using Microsoft.Extensions.Options;
    using ValdaTor.Logic.Helpers.SupportModel;
    using ValdaTor.Logic.Services.FlutterwaveTransaction.Models;

    public class FlutterwaveService : IFlutterwaveService
    {
        /// <summary>
        /// Shared by request and response so names map both ways, e.g. TxRef becomes tx_ref and the
        /// response field data fills Data.
        /// </summary>
        private static readonly JsonSerializerOptions SnakeCase = new() { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly AppSettings _appSettings;

        public FlutterwaveService(IHttpClientFactory httpClientFactory, IOptions<AppSettings> appSettings)
        {
            _httpClientFactory = httpClientFactory;
            _appSettings = appSettings.Value;
        }

        public async Task<FlutterwaveResponse> InitializeTransactionAsync(decimal amount, string email, string reference)
        {
            var client = _httpClientFactory.CreateClient();
            // A new client is taken from the factory on each call, so this bearer header applies
            // to this request only.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _appSettings.FlutterwaveSecretKey);
            var response = await client.PostAsJsonAsync(_appSettings.FlutterwaveUrl + "/v3/payments",
                new FlutterwaveRequest { TxRef = reference, Amount = amount, RedirectUrl = _appSettings.AppUrl, Customer = new FlutterwaveCustomer { Email = email } }, SnakeCase);
            // The HTTP status code is not checked here; the outcome is read from the body's status
            // and message fields.
            return await response.Content.ReadFromJsonAsync<FlutterwaveResponse>(SnakeCase);
        }
    }
}
