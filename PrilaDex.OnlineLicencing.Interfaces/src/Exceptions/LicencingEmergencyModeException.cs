/*
 * LicencingException subtype. Its message constructor defaults the error code to "UNKNOWN_ERROR"
 * and forwards all arguments to the base.
 */
using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Exceptions
{
    public class LicencingEmergencyModeException : LicencingException
    {
        public LicencingEmergencyModeException()
        {
        }

        public LicencingEmergencyModeException(string message, string errorCode = "UNKNOWN_ERROR", Exception innerException = null) : base(message, errorCode, innerException)
        {
        }
    }
}
