using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using System.Collections.Generic;

namespace Lorvomex.MultiCompanyActions.Interfaces.Actions
{
    /// <summary>
    /// The actions to run in one company, in the order they were added.
    /// </summary>
    public interface ICompanyActionSet
    {
        ICompanyReport CompanyReport { get; }

        ICompanyReport Execute(BulkStrategy strategy);
        bool IsAnyActionDbConversion();
        ICompanyActionSet SetCompanyLoginDetails(ICompanyLoginDetails companyLoginDetails);
        ICompanyActionSet SetDatabaseLoginDetails(IDatabaseLoginDetails databaseLoginDetails);
        ICompanyActionSet AddAction(ICompanyActionBase action);
        ICompanyActionSet AddActionRange(IEnumerable<ICompanyActionBase> actions);
    }
}
