/*
 * Changes the password of an existing user as a single company action. Execute defers to the base
 * step first. Only when that step returns null does it resolve the user's identifier from the
 * login, set the new password for that identifier, stamp the stop time and build a report. The new
 * password and the target login are both SecureString values set through the fluent setters before
 * Execute. Validate adds one error for each value that is still null.
 */
using Lorvomex.MultiCompanyActions.Application.Services;
using Lorvomex.MultiCompanyActions.Business.Actions;
using Lorvomex.MultiCompanyActions.Business.StaticStrings;
using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Interfaces;
using Lorvomex.MultiCompanyActions.Interfaces.Permissions;
using Lorvomex.MultiCompanyActions.Interfaces.Providers;
using Lorvomex.MultiCompanyActions.References.Users;
using System;
using System.Security;

namespace Lorvomex.MultiCompanyActions.Application.Actions.User
{
    public class UserChangePasswordAction : CompanyActionBase
    {
        private readonly FUsersFactory _fUsersFactory;
        /// <summary>
        /// Private auto-properties with field-style names hold the values that the fluent setters
        /// store.
        /// </summary>
        private SecureString _newPassword { get; set; }
        private SecureString _targetUserLogin { get; set; }
        public UserChangePasswordAction(FUsersFactory fUsersFactory, IDateTimeProvider dateTimeProvider) : base(dateTimeProvider)
        {
            ActionName = ActionNames.UserChangePassword;
            _description = ActionDescriptions.UserChangePassword;
            _fUsersFactory = fUsersFactory;
        }

        public override IActionReport Execute()
        {
            return base.Execute() ?? ExecuteUserChangePasswordAction();
        }

        private IActionReport ExecuteUserChangePasswordAction()
        {
            ChangePassword();
            _actionStopTime = _dateTimeProvider.Now();
            return GetReport();
        }

        private void ChangePassword()
        {
            // The identifier lookup by login runs first and its result goes straight into
            // ChangeUserPassword; the outcome of the change is handed to ValidateIResult.
            ValidateIResult(_fUsersFactory.ChangeUserPassword(_newPassword, _fUsersFactory.GetExistingUserIdentifierByLogin(_targetUserLogin)));
        }

        protected override bool Validate()
        {
            // Only null is tested for both values, so an empty SecureString passes here, unlike
            // the length check in UserBlockAction.
            if (_newPassword == null)
            {
                _validationErrors.Add(new ArgumentException("Nie podano nowego hasła"));
            }
            if (_targetUserLogin == null)
            {
                _validationErrors.Add(new ArgumentException("Nie odnaleziono podanego użytkownika"));
            }
            return base.Validate();
        }

        public UserChangePasswordAction SetNewPassword(SecureString newPassword)
        {
            _newPassword = newPassword;
            return this;
        }

        public UserChangePasswordAction SetTargetUserLogin(SecureString targetUserLogin)
        {
            _targetUserLogin = targetUserLogin;
            return this;
        }
    }
}
