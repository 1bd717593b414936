// Stand-in for the PayStackDotNetSDK package and Paystack's service, in memory.
namespace PayStackDotNetSDK
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using PayStackDotNetSDK.Models.Inits;
    using PayStackDotNetSDK.Models.SubAccounts;
    using PayStackDotNetSDK.Models.Verifications;

    public static class PayStackApi
    {
        private static readonly ConcurrentDictionary<string, SubAccount> SubAccounts = new();
        private static readonly ConcurrentDictionary<string, Transaction> Transactions = new();
        private static readonly ConcurrentDictionary<string, bool> Paid = new();

        public static SubAccount CreateSubAccount(SubAccount subAccount)
        {
            subAccount.SubaccountCode = "ACCT_" + NewCode();
            return SubAccounts[subAccount.SubaccountCode] = subAccount;
        }

        public static Transaction InitializeTransaction(Transaction transaction)
        {
            transaction.Reference = NewCode();
            transaction.AccessCode = NewCode();
            transaction.AuthorizationUrl = "https://checkout.paystack.example/" + transaction.AccessCode;
            return Transactions[transaction.Reference] = transaction;
        }

        /// <summary>
        /// Only references passed to MarkPaid verify as paid here, whereas Paystack's service
        /// checks the real transaction.
        /// </summary>
        public static Verification VerifyTransaction(string reference) =>
            Paid.ContainsKey(reference ?? "") ? new Verification { Status = true, Message = "Paid" } : new Verification { Message = "Not paid" };

        public static IDictionary<string, long> TransactionSplit(string reference) => Transactions.TryGetValue(reference ?? "", out var transaction) ? transaction.Split : null;

        /// <summary>
        /// A fixed list of three banks, unlike Paystack's service, which returns its full bank
        /// list.
        /// </summary>
        public static IDictionary<string, string> ListBanks() => new Dictionary<string, string> { ["044"] = "Access Bank", ["058"] = "Guaranty Trust Bank", ["011"] = "First Bank" };

        public static Verification ResolveAccountNumber(string accountNumber, string bankCode)
        {
            var name = SubAccounts.Values.FirstOrDefault(s => s.AccountNumber == accountNumber && s.BankCode == bankCode)?.BusinessName;
            return new Verification { Status = name != null, Message = name == null ? "Could not resolve account" : "Account resolved", AccountName = name };
        }

        public static void MarkPaid(string reference) => Paid[reference] = true;

        private static string NewCode() => Guid.NewGuid().ToString("N")[..12];
    }
}
