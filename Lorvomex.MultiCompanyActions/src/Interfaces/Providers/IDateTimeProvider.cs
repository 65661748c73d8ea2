using System;

namespace Lorvomex.MultiCompanyActions.Interfaces.Providers
{
    /// <summary>
    /// Source of the current time for the actions' timestamps and backup file names.
    /// </summary>
    public interface IDateTimeProvider
    {
        DateTime Now();
    }
}
