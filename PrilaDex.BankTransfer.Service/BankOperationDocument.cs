using System;
using Lorvomex.Common.Defs;
using BankHierarchy = PrilaDex.BankTransfer.Service.BankDocumentsHierarchy.BankDocumentsHierarchy;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// One operation of a bank statement: its place on the statement, its side (debit or credit) and codes, the amount
    /// in its currency with the dates, the accounts, the contractor, the title and the references.
    /// </summary>
    [Serializable]
    public class BankOperationDocument : BankDocument
    {
        /// <summary>
        /// New operation: no side, no dates (the program's empty date).
        /// </summary>
        public BankOperationDocument()
            : base(BankHierarchy.Types.Bank.Operation.Definition)
        {
            OperationSign = BankOperationSign.UNKNOWN;
            AccountingDate = EVRIVIKDateTime.MinValue;
            CurrencyDate = EVRIVIKDateTime.MinValue;
        }

        /// <summary>Number of the operation among the operations of its day.</summary>
        public int DayOrder { get; set; }

        /// <summary>Number of the operation on its statement.</summary>
        public int StatementOrder { get; set; }

        /// <summary>Debit or credit of the statement's account.</summary>
        public BankOperationSign OperationSign { get; set; }

        /// <summary>
        /// The side of the operation as text: "Obciążenie" (debit), "Uznanie" (credit); empty when unknown.
        /// </summary>
        public string OperationSignText
        {
            get
            {
                switch (OperationSign)
                {
                    case BankOperationSign.DEBIT:
                        return "Obciążenie";
                    case BankOperationSign.CREDIT:
                        return "Uznanie";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>SWIFT code of the operation's kind (e.g. NTRF).</summary>
        public string OperationCodeName { get; set; }

        /// <summary>GVC code of the operation's kind (the bank's business transaction code).</summary>
        public int OperationCodeGVC { get; set; }

        /// <summary>The day the bank booked the operation.</summary>
        public DateTime AccountingDate { get; set; }

        /// <summary>The value date of the operation (its currency date).</summary>
        public DateTime CurrencyDate { get; set; }

        /// <summary>Amount of the operation, without its sign (see <see cref="OperationSign"/>).</summary>
        public decimal Amount { get; set; }

        /// <summary>Currency of the amount.</summary>
        public string Currency { get; set; }

        /// <summary>The company's (client's) account of the operation.</summary>
        public string ClientAccount { get; set; }

        public string ContractorAccount { get; set; }

        public string ContractorName { get; set; }

        public string ContractorAddress { get; set; }

        public string Title { get; set; }

        /// <summary>Reference of the operation given by the client (the company).</summary>
        public string ClientReference { get; set; }

        /// <summary>Reference of the operation given by the bank.</summary>
        public string BankReference { get; set; }

        /// <summary>Reference of the transaction (of the statement message) the operation came in.</summary>
        public string TransactionReference { get; set; }

        /// <summary>Further information of the bank on the operation.</summary>
        public string AdditionalInfo { get; set; }
    }
}
