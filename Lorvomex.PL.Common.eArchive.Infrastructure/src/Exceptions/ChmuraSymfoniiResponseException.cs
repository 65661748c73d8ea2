using System;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions
{
    /// <summary>
    /// The cloud service answered with an error, or with nothing.
    /// </summary>
    public class ChmuraSymfoniiResponseException : Exception
    {
        public ChmuraSymfoniiResponseException(string message)
            : base(message)
        {
        }
    }
}
