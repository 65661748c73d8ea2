using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Format of bank files (a transfer export or a statement import format) that a bank system uses. A format is a
    /// plugin: a class implementing this interface with a public constructor without parameters, found by
    /// <see cref="FBankFormatPlugin"/> among the assemblies of the program.
    /// </summary>
    public interface IBankFormat
    {
        /// <summary>
        /// Name of the format, shown in the bank systems list.
        /// </summary>
        string FormatName { get; }

        /// <summary>
        /// Identifier of the format, kept in the bank system that uses it.
        /// </summary>
        IIdentifier Id { get; }

        /// <summary>
        /// True for a format of transfers sent to the bank, false for a format of statements read from it.
        /// </summary>
        bool IsTransferOutFormat { get; }

        /// <summary>
        /// The format's parameters with their default values (ValueDefault; Value as proposed).
        /// </summary>
        List<BankSystemParameter> GetDefaultParameters();

        /// <summary>
        /// Checks the given parameters (all of the format's or only some of them): sets the ErrorText of each one
        /// whose value the format cannot use and returns false when there is any.
        /// </summary>
        bool ValidateParameters(List<BankSystemParameter> parameters);

        /// <summary>
        /// Whether files of this format can carry transfers of an account in the given currency (shortcut).
        /// </summary>
        bool IsCurrencySupported(string currency);
    }
}
