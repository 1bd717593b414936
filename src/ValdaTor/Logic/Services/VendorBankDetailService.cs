/*
 * Manages vendors' bank accounts on top of CrudService, loading each detail's Bank when reading.
 * Adding an account rejects an account number that is already stored and looks up the bank to get
 * its code. It then registers a Paystack subaccount and stores the returned subaccount code on the
 * new, active row.
 */
namespace ValdaTor.Logic.Services
{
    using ValdaTor.Logic.Services.PaymentGatewayServices.Interface;

    public class VendorBankDetailService : CrudService<VendorBankDetail, VendorBankDetailDTO>, IVendorBankDetailService
    {
        private readonly IPaystackService _paystackService;

        public VendorBankDetailService(ValdaTorContext context, IPaystackService paystackService) : base(context)
        {
            _paystackService = paystackService;
        }

        private IQueryable<VendorBankDetail> Details => _context.Set<VendorBankDetail>().Include(d => d.Bank);

        public async Task<IEnumerable<VendorBankDetailDTO>> GetAllVendorBanksBy(long vendorId) => (await Details.Where(d => d.VendorId == vendorId).ToListAsync()).Adapt<List<VendorBankDetailDTO>>();

        public async Task<VendorBankDetailDTO> GetVendorBankDetailBy(long id) => (await Details.FirstOrDefaultAsync(d => d.Id == id)).Adapt<VendorBankDetailDTO>();

        /// <summary>
        /// Matches on the account number alone, so the same number at two different banks counts as
        /// a duplicate.
        /// </summary>
        public async Task<VendorBankDetailDTO> GetVendorBankDetailBy(string accountNumber) => (await Details.FirstOrDefaultAsync(d => d.AccountNumber == accountNumber)).Adapt<VendorBankDetailDTO>();

        public async Task<VendorBankDetailDTO> AddVendorBankDetail(AddVendorBankDetailDTO dto)
        {
            if (await GetVendorBankDetailBy(dto.AccountNumber) != null)
            {
                throw new AppException("Account number already recorded");
            }

            var bank = await _context.Set<Bank>().FindAsync(dto.BankId) ?? throw new AppException("Bank not found");
            // Paystack receives the bank's Code, not its Id. The subaccount is created before the
            // row is added.
            var code = await _paystackService.CreateSubAccount(new PayStackSubaccount { BusinessName = dto.AccountName, BankCode = bank.Code, AccountNumber = dto.AccountNumber });
            return await Add(dto.Adapt(new VendorBankDetailDTO { Active = true, SubAccountCode = code }));
        }

        public async Task<VendorBankDetailDTO> UpdateVendorBankDetail(UpdateVendorBankDetailDTO dto, string ip)
        {
            _context.Record(null, ip, "UpdateVendorBankDetail");
            // Loads the stored DTO and overlays the update DTO on it, so fields the update DTO
            // does not have keep their stored values.
            await Update(dto.Adapt(await Get(dto.Id)), dto.Id);
            return await GetVendorBankDetailBy(dto.Id);
        }
    }
}
