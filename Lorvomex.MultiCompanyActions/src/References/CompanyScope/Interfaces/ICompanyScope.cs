using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using System;

namespace Lorvomex.MultiCompanyActions.References.CompanyScope.Interfaces
{
    /// <summary>
    /// One company database opened in the program for the actions to work on.
    /// </summary>
    public interface ICompanyScope : IDisposable
    {
        /// <summary>
        /// True when the last Start upgraded the database.
        /// </summary>
        bool DidExecuteDbUpgrade { get; }

        /// <summary>
        /// Opens the company; isDbConversion says a database conversion is queued for it.
        /// </summary>
        void Start(IDatabaseLoginDetails databaseLoginDetails, ICompanyLoginDetails companyLoginDetails, bool isDbConversion);
        void SetAllowUpgrade(bool allowUpgrade);
        void SubscribeStopUpgradeEvents();
        void UnsubscribeStopUpgradeEvents();
        void CloseDatabase();
        bool IsSqlInSupportedVersion();
    }
}
