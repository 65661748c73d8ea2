/*
 * Exception carrying no message or inner exception, so only its type tells callers what happened.
 */
using System;

namespace PrilaDex.Database.Interfaces.Exceptions
{
    public class CompanyUpgradeActionCanceledException : Exception
    {
        public CompanyUpgradeActionCanceledException()
            : base()
        {
        }
    }
}
