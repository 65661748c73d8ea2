using System;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Error of the bank transfer module (e.g. a missing right), shown to the user with its message.
    /// </summary>
    public class BankTransferException : Exception
    {
        public BankTransferException(string message)
            : base(message)
        {
        }
    }
}
