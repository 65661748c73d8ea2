using System;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions
{
    /// <summary>
    /// The document has been sent to the cloud already (it carries its cloud id).
    /// </summary>
    public class DocumentAlreadySentException : Exception
    {
        public DocumentAlreadySentException(string message)
            : base(message)
        {
        }
    }
}
