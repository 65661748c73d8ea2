/*
 * Collects one company's outcome in a bulk run: action reports and company-wide errors go into the
 * two collections, which the constructor creates empty, and UpdateStatus then derives Status from
 * them.
 */
using Lorvomex.MultiCompanyActions.Enums.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.MultiCompanyActions.Business.Models.Report
{
    public sealed class CompanyReport : ICompanyReport
    {
        public CompanyReport(string companyName, string databaseName)
        {
            CompanyName = companyName;
            DatabaseName = databaseName;
            ActionReport = new List<IActionReport>();
            CompanyErrors = new List<Exception>();
        }

        public string CompanyName { get; set; }
        public string DatabaseName { get; set; }
        /// <summary>
        /// Starts as Success, the enum's first member, until set.
        /// </summary>
        public CompanyActionStatus Status { get; set; }
        public ICollection<IActionReport> ActionReport { get; }
        public ICollection<Exception> CompanyErrors { get; }
        public bool IsSqlUnsupportedVersion { get; set; }

        /// <summary>
        /// Any company error or failed action makes the company an error; otherwise a company the
        /// user skipped stays skipped and every other one succeeded.
        /// </summary>
        public void UpdateStatus()
        {
            // For example, action reports with Success, SkipedBySystem and Error give Error; with
            // no Error and no company error, a company whose Status was SkipedBySystem becomes
            // Success, since only SkipedByUser is kept.
            if (CompanyErrors.Count > 0 || ActionReport.Any(x => x.Status == CompanyActionStatus.Error))
                Status = CompanyActionStatus.Error;
            else if (Status != CompanyActionStatus.SkipedByUser)
                Status = CompanyActionStatus.Success;
        }
    }
}
