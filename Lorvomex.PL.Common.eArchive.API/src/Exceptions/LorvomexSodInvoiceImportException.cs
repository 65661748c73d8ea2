using System;

namespace Lorvomex.PL.Common.eArchive.API.Exceptions
{
    /// <summary>
    /// The import of invoices from the SOD cloud failed; wraps the cause, whose message it carries.
    /// </summary>
    public class LorvomexSodInvoiceImportException : Exception
    {
        public LorvomexSodInvoiceImportException(Exception innerException)
            : base(innerException?.Message, innerException)
        {
        }
    }
}
