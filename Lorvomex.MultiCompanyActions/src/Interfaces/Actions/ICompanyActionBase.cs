using Lorvomex.MultiCompanyActions.Enums.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Enums;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;

namespace Lorvomex.MultiCompanyActions.Interfaces.Actions
{
    /// <summary>
    /// One action run against one company database.
    /// </summary>
    public interface ICompanyActionBase
    {
        IActionNames ActionName { get; }
        CompanyActionStatus Status { get; }
        /// <summary>
        /// Set by the company set once the action has run, so a retry does not run it again.
        /// </summary>
        bool WasExecuted { get; set; }

        void SetCompanyLoginDetails(ICompanyLoginDetails companyLoginDetails);
        void SetDatabaseLoginDetails(IDatabaseLoginDetails databaseLoginDetails);
        IActionReport Execute();
        /// <summary>
        /// Clears the errors and outcome so the action can be run again.
        /// </summary>
        void ResetReport();
        /// <summary>
        /// Marks the action as skipped because the system had nothing to do (e.g. no upgrade).
        /// </summary>
        void SkipBySystem();
    }
}
