using Lorvomex.MultiCompanyActions.Enums.Actions.Reports;
using System;
using System.Collections.Generic;

namespace Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports
{
    /// <summary>
    /// One company's result: the reports of its actions plus errors that stopped the company as a
    /// whole.
    /// </summary>
    public interface ICompanyReport
    {
        string CompanyName { get; set; }
        string DatabaseName { get; set; }
        CompanyActionStatus Status { get; set; }
        ICollection<IActionReport> ActionReport { get; }
        ICollection<Exception> CompanyErrors { get; }
        bool IsSqlUnsupportedVersion { get; set; }

        /// <summary>
        /// Sets Status from the errors and action reports collected so far.
        /// </summary>
        void UpdateStatus();
    }
}
