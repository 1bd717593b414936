/*
 * One line of a collection report. Date is nullable, and every name is a flattened string, so one
 * row describes a payment together with its gateway, vendor and bank.
 */
namespace ValdaTor.Logic.DTO
{
    public class CollectionReportDetail
    {
        public DateTime? Date { get; set; }
        public string InvoiceNumber { get; set; }
        public string SystemReference { get; set; }
        public string StudentName { get; set; }
        public string CollectionName { get; set; }
        public string SessionName { get; set; }
        public string ProgrammeName { get; set; }
        public string DepartmentName { get; set; }
        public string GatewayName { get; set; }
        public string VendorName { get; set; }
        public string BankName { get; set; }
        public decimal Amount { get; set; }
    }
}
