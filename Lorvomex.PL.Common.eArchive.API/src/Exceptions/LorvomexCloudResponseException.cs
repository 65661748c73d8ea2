using System;

namespace Lorvomex.PL.Common.eArchive.API.Exceptions
{
    /// <summary>
    /// The cloud answered with an error (its message), or with nothing at all.
    /// </summary>
    public class LorvomexCloudResponseException : Exception
    {
        public LorvomexCloudResponseException()
        {
        }

        public LorvomexCloudResponseException(string message)
            : base(message)
        {
        }

        public LorvomexCloudResponseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
