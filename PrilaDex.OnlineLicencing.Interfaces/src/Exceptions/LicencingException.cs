/*
 * Base exception that adds an ErrorCode string. The message constructor defaults it to
 * "UNKNOWN_ERROR"; the parameterless constructor leaves it null.
 */
using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Exceptions
{
    public class LicencingException : Exception
    {
        public LicencingException()
        {
        }

        public LicencingException(string message, string errorCode = "UNKNOWN_ERROR", Exception innerException = null) : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; set; }
    }
}
