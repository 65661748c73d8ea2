namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Format of bank files (a transfer export or a statement import format) that a bank system uses.
    /// </summary>
    public interface IBankFormat
    {
        /// <summary>
        /// Name of the format, shown in the bank systems list.
        /// </summary>
        string FormatName { get; }
    }
}
