/*
 * Wraps invoice-import failures, joining a fixed Polish prefix and the given message with a space.
 * The one-argument form reuses the inner exception's message; when that is null the message is the
 * prefix plus a trailing space.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.API.Exceptions
{
    public class LorvomexCloudInvoiceImportException : Exception
    {
        public LorvomexCloudInvoiceImportException(Exception innerException)
                : this(innerException?.Message, innerException)
        {
        }

        public LorvomexCloudInvoiceImportException(string message, Exception innerException = null)
            : base(string.Join(" ", "Błąd importu faktur z Chmury Symfonii.", message),
                  innerException)
        {
        }
    }
}
