/*
 * LicencingException subtype. Unlike the base, its message constructor defaults the error code to
 * null rather than "UNKNOWN_ERROR".
 */
using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Exceptions
{
    public class LicencingServiceException : LicencingException
    {
        public LicencingServiceException()
        {
        }

        public LicencingServiceException(string message, string errorCode = null, Exception innerException = null) : base(message, errorCode, innerException)
        {
        }
    }
}
