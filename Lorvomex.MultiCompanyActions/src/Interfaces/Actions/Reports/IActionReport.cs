using Lorvomex.MultiCompanyActions.Enums.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Enums;
using System;
using System.Collections.Generic;

namespace Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports
{
    /// <summary>
    /// What one action did in one company: its outcome, the errors it met and its return value
    /// (e.g. the backup file path).
    /// </summary>
    public interface IActionReport
    {
        IActionNames ActionName { get; }
        string Description { get; }
        CompanyActionStatus Status { get; }
        ICollection<Exception> ValidationErrors { get; }
        string ReturnValue { get; }
        DateTime StartTime { get; }
        DateTime StopTime { get; }
    }
}
