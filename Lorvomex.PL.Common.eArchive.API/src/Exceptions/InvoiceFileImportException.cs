using System;

namespace Lorvomex.PL.Common.eArchive.API.Exceptions
{
    /// <summary>
    /// An invoice file (XML or SOD cloud document) that cannot be imported; the message says why.
    /// </summary>
    public class InvoiceFileImportException : Exception
    {
        public InvoiceFileImportException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
