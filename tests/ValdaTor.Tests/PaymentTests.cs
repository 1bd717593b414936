/*
 * Exercises payment gateway management and the portal payment flow over HTTP. The gateway tests
 * post multipart forms with an optional logo, then call the subaccount, account-check, bank-list
 * and initialize endpoints. The portal tests use a client built from a school's API key and
 * collection key. They open a payment page for a student invoice, initialize it with the gateway,
 * mark it paid through PayStackApi.MarkPaid, validate it, and then check the splits written to the
 * database. The refusal test maps each wrong key to its status code.
 */
namespace ValdaTor.Tests
{
    using PayStackDotNetSDK;
    using PayStackDotNetSDK.Models.Inits;

    public class PaymentTests : IClassFixture<AppFactory>
    {
        private const string Api = "/api/PaymentGateway/";
        private const string Portal = "/api/Kulpaypayment/";
        private readonly AppFactory _app;

        public PaymentTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public async Task GatewaysWithLogo()
        {
            var client = await _app.SignIn();
            var form = Form("Flutterwave");
            form.Add(new ByteArrayContent(new byte[1]), "Logo", "logo.png");
            var added = await (await client.PostAsync(Api + "Post", form)).Content.ReadFromJsonAsync<PaymentGatewayDTO>();
            // A stored logo gets a route under Resources.
            Assert.StartsWith("Resources", added.LogoRoute);
            // The update form carries no logo, and the route must survive unchanged.
            var updated = await (await client.PutAsync(Api + added.Id, Form("Flutterwave2"))).Content.ReadFromJsonAsync<PaymentGatewayDTO>();
            Assert.Equal(("Flutterwave2", added.LogoRoute), (updated.Name, updated.LogoRoute));
            Assert.Equal(400, (int)(await client.PostAsync(Api + "Post", Form(""))).StatusCode);
        }

        [Fact]
        public async Task GatewayOperations()
        {
            var client = await _app.SignIn();
            var model = new { BusinessName = "Club", BankCode = "044", AccountNumber = "0123" };
            Assert.Equal(401, (int)(await _app.CreateClient().PostAsJsonAsync(Api + "createsubaccount", model)).StatusCode);
            var code = await client.PostAsJsonAsync(Api + "createsubaccount", model);
            // The response body is the subaccount code, which is expected to start with ACCT_.
            Assert.StartsWith("ACCT_", await code.Content.ReadAsStringAsync());
            Assert.Contains("Club", await client.GetStringAsync(Api + "AccountNumberVaiidation?accountNumber=0123&bankCode=044"));
            // An unknown account number yields a body containing false.
            Assert.Contains("false", await client.GetStringAsync(Api + "AccountNumberVaiidation?accountNumber=9&bankCode=044"));
            Assert.Contains("Access Bank", await client.GetStringAsync(Api + "ListBanks"));
            var other = await client.PostAsJsonAsync(Api + "InitializeTransaction", new { Gateway = "other", Reference = "x" });
            Assert.Equal("Gateway not found", await other.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task PortalPayment()
        {
            // These strings match the ApiAccess key and collection key that School builds from the
            // tag pay.
            var client = _app.PortalClient("API-pay", "KEY-pay");
            var page = await (await client.PostAsJsonAsync(Portal + "Gateway", _app.SeedSchool("pay").Student("INV-pay", 0))).Content.ReadFromJsonAsync<PaymentSkinDTO>();
            // 10000 is the CollectionDetail amount School seeds for its level, programme and
            // department, and Paystack is its only platform.
            Assert.Equal((10000m, "Paystack"), (page.Payment.Amount, page.Gateways.Single().PaymentGatewayName));
            var reference = page.Payment.SystemReference;
            var init = new { Gateway = "Paystack", Reference = reference };
            var gatewayRef = (await (await client.PostAsJsonAsync(Api + "InitializeTransaction", init)).Content.ReadFromJsonAsync<Transaction>()).Reference;
            async Task<bool> Validate() => (await (await client.PostAsync(Portal + "ValidatePaymentBySwitchReference?gatewayReference=" + gatewayRef, null))
                .Content.ReadFromJsonAsync<PaymentResponseDTO>()).Status;
            // Before MarkPaid the gateway does not report the reference as paid, so validation
            // returns false.
            Assert.False(await Validate());
            PayStackApi.MarkPaid(gatewayRef);
            // Validating twice must stay true and, as the next check shows, write the splits only
            // once.
            Assert.True(await Validate() && await Validate());
            // The 10000 divides into the seeded 2000 split for the secondary account and the
            // remaining 8000, and sorting removes any dependence on insert order. The query reads
            // every PaymentSplit row, so no other test in this class may write one.
            Assert.Equal(new[] { 2000m, 8000m }, _app.Db(db => db.Set<PaymentSplit>().Select(s => s.Amount).ToList().Order()));
            Assert.Contains("Paid", await (await client.PostAsync(Portal + "PaymentStatus?reference=" + reference, null)).Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task GatewayRefusals()
        {
            // Every request posts the same student; only the keys and, at the end, the level
            // change.
            var student = _app.SeedSchool("ref").Student("INV-ref", 0);
            async Task<int> Code(string api, string key) => (int)(await _app.PortalClient(api, key).PostAsJsonAsync(Portal + "Gateway", student)).StatusCode;
            // An empty API key gives 404, an unknown one gives 401, and a known API key with an
            // unknown collection key gives 404.
            Assert.Equal((404, 401, 404), (await Code("", "KEY-ref"), await Code("API-no", "KEY-ref"), await Code("API-ref", "KEY-no")));
            student.LevelId = 0;
            // A zero LevelId is refused with 400 even when both keys are valid.
            Assert.Equal(400, await Code("API-ref", "KEY-ref"));
        }

        /// <summary>
        /// Builds the minimal gateway form with only the Name field; callers add a Logo part when
        /// they need one.
        /// </summary>
        private static MultipartFormDataContent Form(string name) => new() { { new StringContent(name), "Name" } };
    }
}
