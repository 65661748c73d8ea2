/*
 * Abstract base for exceptions that carry a message and an optional inner exception.
 */
using System;

namespace PrilaDex.Common.Interfaces
{
    public abstract class LorvomexCloudException : Exception
    {
        public LorvomexCloudException(string message, Exception innerException = null) : base(message, innerException)
        { }
    }

}
