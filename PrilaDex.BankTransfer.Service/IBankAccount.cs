using System;
using Lorvomex.Common.Subjects.BankingInfos;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Company bank account (an account of the company's bank accounts dictionary) with its electronic banking
    /// settings: the bank system and the folders of its transfer and statement files.
    /// </summary>
    public interface IBankAccount : IAccount
    {
        /// <summary>
        /// Folder the statements of the account are read from.
        /// </summary>
        string StatementsFolder { get; set; }

        /// <summary>
        /// Folder the transfers of the account are written to.
        /// </summary>
        string TransfersFolder { get; set; }

        /// <summary>
        /// Identifier of the account's bank system; Guid.Empty when none is chosen.
        /// </summary>
        Guid BankSystemGuid { get; set; }

        /// <summary>
        /// The bank system of <see cref="BankSystemGuid"/>; null when none is chosen.
        /// </summary>
        IBankSystem BankSystem { get; }
    }
}
