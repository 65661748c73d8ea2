/*
 * Blocks one user account, found by a login held in a SecureString, as a single company action.
 * Execute runs the base step first. When that step returns a report, the report is passed back
 * unchanged and nothing is blocked. Otherwise the user is blocked through the users factory, the
 * stop time is stamped and a report is built. The login must be given through SetTargetUserLogin
 * before Execute.
 */
using Lorvomex.MultiCompanyActions.Business.Actions;
using Lorvomex.MultiCompanyActions.Business.StaticStrings;
using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Providers;
using Lorvomex.MultiCompanyActions.References.Users;
using System;
using System.Security;

namespace Lorvomex.MultiCompanyActions.Application.Actions.User
{
    public class UserBlockAction : CompanyActionBase
    {
        private readonly FUsersFactory _fUsersFactory;
        private SecureString _targetUserLogin;
        public UserBlockAction(FUsersFactory fUsersFactory, IDateTimeProvider dateTimeProvider) : base(dateTimeProvider)
        {
            ActionName = ActionNames.UserBlock;
            _description = ActionDescriptions.UserBlock;
            _fUsersFactory = fUsersFactory;
        }

        public override IActionReport Execute()
        {
            // A non-null base report short-circuits the ??, so BlockUserStrategyExecute runs only
            // when the base step returns null.
            return base.Execute() ?? BlockUserStrategyExecute();
        }

        public IActionReport BlockUserStrategyExecute()
        {
            BlockUser();
            _actionStopTime = _dateTimeProvider.Now();
            return GetReport();
        }

        private void BlockUser()
        {
            ValidateIResult(_fUsersFactory.BlockUserByLogin(_targetUserLogin));
        }

        protected override bool Validate()
        {
            // An empty SecureString counts as missing, the same as null, and adds one validation
            // error.
            if (_targetUserLogin == null || _targetUserLogin.Length == 0)
            {
                _validationErrors.Add(new ArgumentException("Nie odnaleziono podanego użytkownika"));
            }
            return base.Validate();
        }
        public UserBlockAction SetTargetUserLogin(SecureString targetUserLogin)
        {
            _targetUserLogin = targetUserLogin;
            return this;
        }

    }
}
