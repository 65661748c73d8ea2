using System;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions
{
    /// <summary>
    /// The SOD cloud answered with an error, or its answer could not be read.
    /// </summary>
    public class SodResponseException : Exception
    {
        public SodResponseException(string message)
            : base(message)
        {
        }
    }
}
