/*
 * Tests vendor records, their bank accounts and teller banks through the API as the fixture's
 * admin. The vendor test adds, renames and lists a vendor, then gives it one account, refuses a
 * duplicate, renames the account and reads it back by number and by id. The teller test creates
 * two teller banks for the same bank, deactivates one, and checks the All filter and the teller
 * list. Post sends a body and reads the reply as the given type.
 */
namespace ValdaTor.Tests
{
    public class VendorTests : IClassFixture<AppFactory>
    {
        private readonly AppFactory _app;

        public VendorTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public async Task VendorsAndTheirBankAccounts()
        {
            var school = _app.SeedSchool("v1");
            var api = await _app.SignIn();
            Assert.Equal(HttpStatusCode.BadRequest, (await api.PostAsJsonAsync("/api/Vendor/Post", new AddVendorDTO { Name = "" })).StatusCode);
            var added = await Post<VendorDTO>(api, "Vendor/Post", new AddVendorDTO { InstitutionId = school.Institution.Id, Name = "Library" });
            added.Name = "Books";
            await api.PutAsJsonAsync($"/api/Vendor/{added.Id}", added);
            Assert.Contains(await api.GetFromJsonAsync<VendorDTO[]>("/api/Vendor/GetAll"), v => v.Name == "Books");

            var account = new UpdateVendorBankDetailDTO { VendorId = added.Id, BankId = school.Bank.Id, AccountNumber = "3000v1", AccountName = "Library" };
            var detail = await Post<VendorBankDetailDTO>(api, "Vendor/PostAccountDetail", account);
            // Posting the same account a second time is refused with 400.
            Assert.Equal(HttpStatusCode.BadRequest, (await api.PostAsJsonAsync("/api/Vendor/PostAccountDetail", account)).StatusCode);
            account.AccountName = "Fund";
            // The update is keyed by the id in the query; the body only supplies the new values.
            await api.PutAsJsonAsync($"/api/Vendor/UpdateVendorBankDetail?VendorBankDetailId={detail.Id}", account);
            var found = await api.GetFromJsonAsync<VendorBankDetailDTO>("/api/Vendor/GetVendorBankByAccountNumber?AccountNumber=3000v1");
            Assert.Equal(("Fund", "Test Bank"), (found.AccountName, found.BankName));
            // The saved account comes back with a subaccount code filled in.
            Assert.NotNull((await api.GetFromJsonAsync<VendorBankDetailDTO>($"/api/Vendor/GetVendorBankBy?VendorBankDetailId={detail.Id}")).SubAccountCode);
            // Three vendors have exactly one account: the primary and secondary vendors from
            // School, plus Books.
            Assert.Equal(3, (await api.GetFromJsonAsync<GetInstitutionVendorDetailsDTO[]>($"/api/Vendor/GetAllVendorBy?InstitutionId={added.InstitutionId}")).Count(v => v.BankDetails.Count() == 1));
        }

        [Fact]
        public async Task TellerBanksAndTheirTellers()
        {
            var api = await _app.SignIn();
            var bank = new AddTellerBankDTO { BankId = _app.SeedSchool("t1").Bank.Id, Email = "a@bank.example", PhoneNumber = "0801" };
            var first = await Post<TellerBankDTO>(api, "TellerBank/Post", bank);
            // The same request twice makes two teller banks; nothing rejects the repeat.
            var second = await Post<TellerBankDTO>(api, "TellerBank/Post", bank);
            second.Active = false;
            await api.PutAsJsonAsync($"/api/TellerBank/{second.Id}", second);
            // All=false lists only active banks, so the deactivated second one drops out; All=true
            // lists both.
            Assert.Single(await api.GetFromJsonAsync<TellerBankDTO[]>("/api/TellerBank?All=false"));
            Assert.Equal(2, (await api.GetFromJsonAsync<TellerBankDTO[]>("/api/TellerBank?All=true")).Length);
            // A Person linked only by TellerBankId is enough to appear as that bank's teller.
            _app.Db(db => db.Add(new Person { TellerBankId = first.Id }).Context.SaveChanges());
            // The teller's bank name comes from the Bank seeded by School.
            Assert.Equal("Test Bank", Assert.Single(await api.GetFromJsonAsync<TellerPersonDTO[]>($"/api/TellerBank/GetAllTellers?tellerBankId={first.Id}")).TellerBankBankName);
        }

        private static async Task<T> Post<T>(HttpClient api, string url, object body) => await (await api.PostAsJsonAsync("/api/" + url, body)).Content.ReadFromJsonAsync<T>();
    }
}
