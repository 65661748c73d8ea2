using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Company bank account (an account of the company's bank accounts dictionary) with its electronic banking
    /// settings: the bank system and the folders of its transfer and statement files.
    /// </summary>
    public class CBankAccount : CAccount, IBankAccount
    {
        /// <summary>
        /// New account: name, bank name and number.
        /// </summary>
        public CBankAccount(string accountname, string bankname, string accountno)
            : base(accountname, bankname, accountno)
        {
            StatementsFolder = string.Empty;
            TransfersFolder = string.Empty;
        }

        /// <summary>
        /// Copy of an account with its electronic banking settings.
        /// </summary>
        public CBankAccount(IBankAccount source)
            : base(source)
        {
            StatementsFolder = source.StatementsFolder;
            TransfersFolder = source.TransfersFolder;
            BankSystemGuid = source.BankSystemGuid;
        }

        /// <summary>
        /// Account of the dictionary with its stored electronic banking settings (none: no bank system, no folders).
        /// </summary>
        internal CBankAccount(IAccount account, BankAccountSettings settings)
            : base(account)
        {
            StatementsFolder = settings != null ? settings.StatementsFolder : string.Empty;
            TransfersFolder = settings != null ? settings.TransfersFolder : string.Empty;
            BankSystemGuid = settings != null ? settings.BankSystemGuid : Guid.Empty;
        }

        public string StatementsFolder { get; set; }

        public string TransfersFolder { get; set; }

        public Guid BankSystemGuid { get; set; }

        public IBankSystem BankSystem
        {
            get
            {
                if (BankSystemGuid == Guid.Empty)
                    return null;
                IBankSystem bankSystem;
                CResult.Verify(FBankSystem.GetBankSystem(new CIdentifier(BankSystemGuid), out bankSystem));
                return bankSystem;
            }
        }
    }

    /// <summary>
    /// Electronic banking settings of one account as kept in the configuration store (<see cref="FBankAccounts"/>).
    /// </summary>
    [Serializable]
    internal class BankAccountSettings
    {
        public Guid BankSystemGuid;
        public string TransfersFolder;
        public string StatementsFolder;
    }
}
