using System;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Balance of a statement's account on a day: the opening balance in the statement's header, the closing balance
    /// in its footer.
    /// </summary>
    [Serializable]
    public class BankStatementBalance
    {
        /// <summary>
        /// Day of the balance.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Amount of the balance, without its sign (see <see cref="BalanceSignType"/>).
        /// </summary>
        public decimal Balance { get; set; }

        /// <summary>
        /// Side of the balance as the statement gives it: "C" for a credit balance, "D" for a debit one.
        /// </summary>
        public string BalanceSignType { get; set; }

        /// <summary>
        /// Currency of the balance (its code, e.g. "PLN").
        /// </summary>
        public string CurrencyType { get; set; }
    }

    /// <summary>
    /// Header of a bank statement: its number, the account and the opening balance.
    /// </summary>
    [Serializable]
    public class BankStatementHeader
    {
        public BankStatementHeader()
        {
            OpenBalance = new BankStatementBalance();
        }

        /// <summary>
        /// Number of the statement the bank gave it.
        /// </summary>
        public string StatementNumber { get; set; }

        /// <summary>
        /// Number of the account the statement is of.
        /// </summary>
        public string AccountNumber { get; set; }

        /// <summary>
        /// Balance at the start of the statement's period.
        /// </summary>
        public BankStatementBalance OpenBalance { get; set; }
    }

    /// <summary>
    /// Footer of a bank statement: the closing balance.
    /// </summary>
    [Serializable]
    public class BankStatementFooter
    {
        public BankStatementFooter()
        {
            CloseBalance = new BankStatementBalance();
        }

        /// <summary>
        /// Balance at the end of the statement's period.
        /// </summary>
        public BankStatementBalance CloseBalance { get; set; }
    }
}
