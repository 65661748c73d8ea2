using System;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions
{
    /// <summary>
    /// The eBiuro (vindication) service answered with an error.
    /// </summary>
    public class eBiuroResponseException : Exception
    {
        public eBiuroResponseException(string message)
            : base(message)
        {
        }
    }
}
