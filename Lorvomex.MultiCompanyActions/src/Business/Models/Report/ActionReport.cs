using Lorvomex.MultiCompanyActions.Enums.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Enums;
using System;
using System.Collections.Generic;

namespace Lorvomex.MultiCompanyActions.Business.Models.Report
{
    public sealed class ActionReport : IActionReport
    {
        public ActionReport(IActionNames actionName, string description)
        {
            ActionName = actionName;
            Description = description;
            ValidationErrors = new List<Exception>();
        }

        public IActionNames ActionName { get; }
        public string Description { get; }
        /// <summary>
        /// Settable so that an action skipped by the system after it ran can mark the report it
        /// already handed out.
        /// </summary>
        public CompanyActionStatus Status { get; set; }
        public ICollection<Exception> ValidationErrors { get; }
        public string ReturnValue { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime StopTime { get; set; }
    }
}
