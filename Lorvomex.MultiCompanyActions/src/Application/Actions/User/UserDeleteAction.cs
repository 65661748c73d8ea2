/*
 * Deletes one user, identified by a SecureString login set through SetTargetUserLogin, as a single
 * company action, then stamps the stop time and returns a report.
 */
using Lorvomex.MultiCompanyActions.Business.Actions;
using Lorvomex.MultiCompanyActions.Business.StaticStrings;
using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Providers;
using Lorvomex.MultiCompanyActions.References.Users;
using System.Security;

namespace Lorvomex.MultiCompanyActions.Application.Actions.User
{
    public class UserDeleteAction : CompanyActionBase
    {
        private readonly FUsersFactory _fUsersFactory;
        private SecureString _targetUserLogin;
        public UserDeleteAction(FUsersFactory fUsersFactory, IDateTimeProvider dateTimeProvider) : base(dateTimeProvider)
        {
            ActionName = ActionNames.UserDelete;
            _description = ActionDescriptions.UserDelete;
            _fUsersFactory = fUsersFactory;
        }

        public override IActionReport Execute()
        {
            // The base result is ignored, so deletion runs whatever the base step returns. There
            // is no Validate override, so the login is not checked here before DeleteUserByLogin.
            base.Execute();
            DeleteUser();
            _actionStopTime = _dateTimeProvider.Now();
            return GetReport();
        }

        private void DeleteUser()
        {
            ValidateIResult(_fUsersFactory.DeleteUserByLogin(_targetUserLogin));
        }

        public UserDeleteAction SetTargetUserLogin(SecureString targetUserLogin)
        {
            _targetUserLogin = targetUserLogin;
            return this;
        }
    }
}
