/*
 * Stored vendor bank detail: the add fields plus id, bank name, subaccount code and active flag.
 */
namespace ValdaTor.Logic.DTO
{
    public class VendorBankDetailDTO : AddVendorBankDetailDTO
    {
        public long Id { get; set; }
        public string BankName { get; set; }
        public string SubAccountCode { get; set; }
        public bool Active { get; set; }
    }
}
