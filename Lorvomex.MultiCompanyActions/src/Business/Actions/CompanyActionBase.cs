using Lorvomex.Common.Defs;
using Lorvomex.MultiCompanyActions.Business.Models.Report;
using Lorvomex.MultiCompanyActions.Enums.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Enums;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using Lorvomex.MultiCompanyActions.Interfaces.Providers;
using System;
using System.Collections.Generic;

namespace Lorvomex.MultiCompanyActions.Business.Actions
{
    /// <summary>
    /// Common part of every company action: login details, validation errors and the report.
    /// A derived Execute calls the base first; the base returns null when the action may run and
    /// the finished (error) report when validation failed.
    /// </summary>
    public abstract class CompanyActionBase : ICompanyActionBase
    {
        protected readonly IDateTimeProvider _dateTimeProvider;
        protected string _description;
        protected List<Exception> _validationErrors;
        protected CompanyActionStatus _status;
        protected string _returnValue;
        protected DateTime _actionStartTime;
        protected DateTime _actionStopTime;
        protected ICompanyLoginDetails _companyLoginDetails;
        protected IDatabaseLoginDetails _databaseLoginDetails;

        ActionReport _report;

        protected CompanyActionBase(IDateTimeProvider dateTimeProvider)
        {
            _dateTimeProvider = dateTimeProvider;
            _validationErrors = new List<Exception>();
        }

        public IActionNames ActionName { get; protected set; }

        public CompanyActionStatus Status => _status;

        public bool WasExecuted { get; set; }

        public virtual IActionReport Execute()
        {
            _actionStartTime = _dateTimeProvider.Now();

            if (Validate())
                return null;

            _actionStopTime = _dateTimeProvider.Now();
            return GetReport();
        }

        /// <summary>
        /// Overrides add their errors first and then call the base, which passes only when no
        /// error has been recorded.
        /// </summary>
        protected virtual bool Validate()
        {
            return _validationErrors.Count == 0;
        }

        /// <summary>
        /// Records the errors of a failed result, so they show in the report.
        /// </summary>
        protected bool ValidateIResult(IResult result)
        {
            if (result == null)
            {
                _validationErrors.Add(new Exception("Operacja nie zwróciła wyniku."));
                return false;
            }

            if (result.Success)
                return true;

            if (result.Exceptions != null && result.Exceptions.Length > 0)
                _validationErrors.AddRange(result.Exceptions);
            else
                _validationErrors.Add(new Exception(result.ToString()));

            return false;
        }

        /// <summary>
        /// Any recorded error makes the action an error; otherwise it keeps the status it set
        /// (e.g. skipped by the user), by default success.
        /// </summary>
        protected IActionReport GetReport()
        {
            if (_validationErrors.Count > 0)
                _status = CompanyActionStatus.Error;

            _report = new ActionReport(ActionName, _description)
            {
                Status = _status,
                ReturnValue = _returnValue,
                StartTime = _actionStartTime,
                StopTime = _actionStopTime,
            };
            foreach (var error in _validationErrors)
                _report.ValidationErrors.Add(error);

            return _report;
        }

        public void ResetReport()
        {
            _validationErrors = new List<Exception>();
            _status = CompanyActionStatus.Success;
            _returnValue = null;
            _report = null;
        }

        public void SkipBySystem()
        {
            _status = CompanyActionStatus.SkipedBySystem;

            if (_report != null)
                _report.Status = _status;
        }

        public void SetCompanyLoginDetails(ICompanyLoginDetails companyLoginDetails)
        {
            _companyLoginDetails = companyLoginDetails;
        }

        public void SetDatabaseLoginDetails(IDatabaseLoginDetails databaseLoginDetails)
        {
            _databaseLoginDetails = databaseLoginDetails;
        }
    }
}
