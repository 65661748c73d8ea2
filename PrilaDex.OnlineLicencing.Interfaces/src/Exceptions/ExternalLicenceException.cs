/*
 * LicencingException subtype. Its message constructor defaults the error code to "UNKNOWN_ERROR"
 * and passes all arguments to the base.
 */
using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Exceptions
{
    public class ExternalLicenceException : LicencingException
    {
        public ExternalLicenceException()
        {
        }

        public ExternalLicenceException(string message, string errorCode = "UNKNOWN_ERROR", Exception innerException = null) : base(message, errorCode, innerException)
        {
        }
    }
}
