using System;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions
{
    /// <summary>
    /// The cloud service cannot be reached over the network.
    /// </summary>
    public class NetworkConnectionException : Exception
    {
        public NetworkConnectionException(string message)
            : base(message)
        {
        }
    }
}
