using System;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions
{
    /// <summary>
    /// A setting the operation needs is missing from the configuration (app.config).
    /// </summary>
    public class BadConfigurationException : Exception
    {
        public BadConfigurationException(string message)
            : base(message)
        {
        }
    }
}
