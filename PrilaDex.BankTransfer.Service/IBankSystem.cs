using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Electronic banking system: the format in which transfers are sent to the bank and the format in which
    /// statements come from it, each with its parameters.
    /// </summary>
    public interface IBankSystem
    {
        IIdentifier Id { get; }

        string Name { get; set; }

        /// <summary>
        /// Format of the transfers sent; null when not chosen.
        /// </summary>
        IBankFormat TransferOutFormat { get; }

        /// <summary>
        /// Format of the statements read; null when not chosen.
        /// </summary>
        IBankFormat StatementInFormat { get; }

        /// <summary>
        /// Identifier of the transfer format; null when not chosen.
        /// </summary>
        IIdentifier TransferOutFormatId { get; set; }

        /// <summary>
        /// Identifier of the statement format; null when not chosen.
        /// </summary>
        IIdentifier StatementInFormatId { get; set; }

        List<BankSystemParameter> TransferOutFormatParameters { get; }

        List<BankSystemParameter> StatementInFormatParameters { get; }
    }
}
