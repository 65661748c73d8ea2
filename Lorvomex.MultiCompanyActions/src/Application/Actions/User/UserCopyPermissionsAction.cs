/*
 * Copies a source user's permissions onto a user that already exists in one company database,
 * found by login. The setters supply the login, the permission range and the comparison data
 * before Execute is called. The copy runs only when the base Execute returns null. The user's id
 * is looked up by login and handed to the permission service together with the current logged
 * user's id. A missing user, a failed save or any exception is added to _validationErrors instead
 * of being thrown, and a report is still returned.
 */
using Lorvomex.MultiCompanyActions.Business.Actions;
using Lorvomex.MultiCompanyActions.Business.StaticStrings;
using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Interfaces;
using Lorvomex.MultiCompanyActions.Interfaces.Permissions;
using Lorvomex.MultiCompanyActions.Interfaces.Providers;
using Lorvomex.MultiCompanyActions.References.LoginService;
using Lorvomex.MultiCompanyActions.References.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;

namespace Lorvomex.MultiCompanyActions.Application.Actions.User
{
    /// <summary>
    /// Copies source permissions onto a user that already exists in the target database.
    /// </summary>
    public class UserCopyPermissionsAction : CompanyActionBase
    {
        private readonly FUsersFactory _fUsersFactory;
        private readonly IMultiCompanyPermissionsService _permissionService;
        private readonly FLoginServiceFactory _fLoginServiceFactory;

        /// <summary>
        /// Kept as a plain IEnumerable, without the snapshot or deep copy UserCopyAction makes, so
        /// CopyPermissions receives the caller's own sequence and instances.
        /// </summary>
        private IEnumerable<Lorvomex.Common.Defs.Interfaces.ISTEffPerm> _sourcePermissionRange;
        /// <summary>
        /// Nothing in this class assigns this field, so it reaches CopyPermissions as null.
        /// </summary>
        private ICollection<Lorvomex.Common.Defs.Interfaces.ISTEffPerm> _sourceRemovedPermissions;
        private IPermissionFullCompareDataSet _sourcePermissionFullCompareData;
        private SecureString _targetUserLogin;
        public UserCopyPermissionsAction(
            FUsersFactory fUsersFactory,
            IMultiCompanyPermissionsService permissionService,
            FLoginServiceFactory fLoginServiceFactory,
            IDateTimeProvider dateTimeProvider) : base(dateTimeProvider)
        {
            ActionName = ActionNames.UserCopyPermissions;
            _description = ActionDescriptions.UserCopyPermissions;
            _fUsersFactory = fUsersFactory;
            _permissionService = permissionService;
            _fLoginServiceFactory = fLoginServiceFactory;
        }

        public override IActionReport Execute()
        {
            return base.Execute() ?? ExecuteCopyPermissionAction();
        }

        private IActionReport ExecuteCopyPermissionAction()
        {
            UserPermissionCopy();
            // Uses DateTime.Now instead of the injected provider, so this stop time ignores a
            // substituted clock.
            _actionStopTime = DateTime.Now;
            return GetReport();
        }

        private void UserPermissionCopy()
        {
            // Exceptions from the lookup or the copy are caught here, so Execute still sets the
            // stop time and returns a report.
            try
            {
                // An id of -1 means no user with this login exists here.
                int userId = _fUsersFactory.GetExistingUserIdByLogin(_targetUserLogin);
                // A -1 id records an error and skips the copy. Any other id goes to
                // CopyPermissions with true as the existing-user flag, since this action never
                // creates a user.
                if (userId == -1)
                {
                    _validationErrors.Add(new Exception("Nie udało się odnaleźć użytkownika w bazie danych."));
                }
                else if (!_permissionService.CopyPermissions(userId, _fLoginServiceFactory.GetCurrentLoggedUserId(), true, _sourcePermissionRange, _sourceRemovedPermissions, _sourcePermissionFullCompareData))
                {
                    _validationErrors.Add(new Exception("Nie udało się zapisać uprawnień w bazie danych."));
                }
            }
            catch (Exception ex)
            {
                _validationErrors.Add(ex);
            }
        }
        /// <summary>
        /// Each of the three checks adds its own error independently, so one call can record
        /// several errors at once.
        /// </summary>
        protected override bool Validate()
        {
            if (_sourcePermissionRange == null || !_sourcePermissionRange.Any())
            {
                _validationErrors.Add(new ArgumentException("Użytkownik nie posiada żadnych praw które można przenieść"));
            }
            if (_sourcePermissionFullCompareData is null)
            {
                _validationErrors.Add(new ArgumentException("Nie udało sie pobrać danych aby porównać prawa"));
            }
            // A zero-length login counts as missing, just like a null one.
            if (_targetUserLogin == null || _targetUserLogin.Length == 0)
            {
                _validationErrors.Add(new ArgumentException("Nie odnaleziono podanego użytkownika"));
            }
            return base.Validate();
        }

        /// <summary>
        /// Each setter returns this, so the inputs can be chained before Execute.
        /// </summary>
        public UserCopyPermissionsAction SetTargetUserLogin(SecureString targetUserLogin)
        {
            _targetUserLogin = targetUserLogin;
            return this;
        }

        public UserCopyPermissionsAction SetSourceFullCompareData(IPermissionFullCompareDataSet sourcePermissionFullCompareData)
        {
            _sourcePermissionFullCompareData = sourcePermissionFullCompareData;
            return this;
        }
        public UserCopyPermissionsAction SetSourcePermissionRange(IEnumerable<Lorvomex.Common.Defs.Interfaces.ISTEffPerm> permissionRange)
        {
            // The sequence is kept as given, so a deferred query would be enumerated again in
            // Validate and in the copy.
            _sourcePermissionRange = permissionRange;
            return this;
        }
    }
}
