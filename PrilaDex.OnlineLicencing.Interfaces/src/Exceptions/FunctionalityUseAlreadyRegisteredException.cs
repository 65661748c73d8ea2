/*
 * Its message names the functionality code first, then the module code. It derives from Exception
 * rather than LicencingException, so it has no ErrorCode.
 */
using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Exceptions
{
    public class FunctionalityUseAlreadyRegisteredException : Exception
    {
        public FunctionalityUseAlreadyRegisteredException(string moduleCode, string functionalityCode)
            : base(string.Format("Użycie funcjonalności '{0}' modułu '{1}' zostało już zarejestrowane", functionalityCode, moduleCode))
        {
        }

        protected FunctionalityUseAlreadyRegisteredException()
        {
        }
    }
}
