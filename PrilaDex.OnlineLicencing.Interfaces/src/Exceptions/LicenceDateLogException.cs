/*
 * LicencingException subtype. Its message constructor defaults the error code to "UNKNOWN_ERROR"
 * and passes everything to the base.
 */
using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Exceptions
{
    public class LicenceDateLogException : LicencingException
    {
        public LicenceDateLogException()
        {
        }

        public LicenceDateLogException(string message, string errorCode = "UNKNOWN_ERROR", Exception innerException = null) : base(message, errorCode, innerException)
        {
        }
    }
}
