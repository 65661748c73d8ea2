using System;

namespace Lorvomex.PL.Common.eArchive.API.Exceptions
{
    /// <summary>
    /// Removing the "downloaded to module" mark of cloud invoices failed.
    /// </summary>
    public class LorvomexCloudInvoiceDeleteFromBufferException : Exception
    {
        public LorvomexCloudInvoiceDeleteFromBufferException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
