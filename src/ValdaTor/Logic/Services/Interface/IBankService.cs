/*
 * Contract for bank reference data: active list, lookup, add and update, inflow and outflow bank
 * lists for one institution, plus adding and listing NorvetiaAccountDTO accounts.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IBankService
    {
        Task<IEnumerable<BankDTO>> GetAllActiveBankBy();
        Task<BankDTO> GetBankBy(long id);
        Task<BankDTO> AddNewBank(BankDTO bankDTO);
        Task<BankDTO> UpdateBank(BankDTO bankDTO);
        Task<IEnumerable<BankDTO>> InflowBankList(Guid institutionId);
        Task<IEnumerable<BankDTO>> OutflowBankList(Guid institutionId);
        Task<NorvetiaAccountDTO> AddDorvidorBankAccount(NorvetiaAccountDTO norvetiaAccountDTO);
        Task<IEnumerable<NorvetiaAccountDTO>> GetNorvetiaBankAccounts();
    }
}
