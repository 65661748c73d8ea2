/*
 * Copies a source user's permissions to a user in the target company, and creates that user from
 * new login details when the login is unknown. After the base step returns null, the login is
 * looked up. If it is absent, the user is created and its password set in one transaction. If it
 * exists, a dialog asks whether to copy permissions onto that user, and a refusal marks the action
 * as skipped. Permissions are deep-copied before they reach the permission service. Failures and
 * exceptions become validation errors, so a report is always built.
 */
using Lorvomex.MultiCompanyActions.Application.Services;
using Lorvomex.MultiCompanyActions.Business.Actions;
using Lorvomex.MultiCompanyActions.Business.StaticStrings;
using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Enums.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Interfaces;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using Lorvomex.MultiCompanyActions.Interfaces.Permissions;
using Lorvomex.MultiCompanyActions.Interfaces.Providers;
using Lorvomex.MultiCompanyActions.References.LoginService;
using Lorvomex.MultiCompanyActions.References.Users;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lorvomex.MultiCompanyActions.Application.Actions.User
{
    public sealed class UserCopyAction : CompanyActionBase
    {
        private readonly FUsersFactory _fUsersFactory;
        private readonly IMultiCompanyPermissionsService _permissionService;
        private readonly FLoginServiceFactory _fLoginServiceFactory;
        private readonly IMultiCompanyDialogService _multiCompanyDialogService;
        /// <summary>
        /// A read-only snapshot filled by SetSourcePermissionRange; Validate requires it to be
        /// non-null and non-empty.
        /// </summary>
        private ReadOnlyCollection<Lorvomex.Common.Defs.Interfaces.ISTEffPerm> _sourcePermissionRange;
        private ICollection<Lorvomex.Common.Defs.Interfaces.ISTEffPerm> _sourceRemovedPermissions;
        private IPermissionFullCompareDataSet _sourcePermissionFullCompareData;
        private ILoginDetails _newUserLoginDetails;
        /// <summary>
        /// Set to true in the constructor and changed only by the dialog, so a newly created user
        /// always gets the permissions copied.
        /// </summary>
        private bool _shouldCopyPermission;
        /// <summary>
        /// Set only when the login already exists, and passed to CopyPermissions to mark the target
        /// user as not new.
        /// </summary>
        private bool _doesUserExists;

        public UserCopyAction(
            FUsersFactory fUsersFactory,
            IMultiCompanyPermissionsService permissionService,
            FLoginServiceFactory fLoginServiceFactory,
            IMultiCompanyDialogService multiCompanyDialogService,
            IDateTimeProvider dateTimeProvider) : base(dateTimeProvider)
        {
            ActionName = ActionNames.UserCopy;
            _description = ActionDescriptions.UserCopy;
            _fUsersFactory = fUsersFactory;
            _permissionService = permissionService;
            _fLoginServiceFactory = fLoginServiceFactory;
            _multiCompanyDialogService = multiCompanyDialogService;
            _shouldCopyPermission = true;
        }

        public override IActionReport Execute()
        {
            return base.Execute() ?? CopyUserStrategyExecute();
        }

        private IActionReport CopyUserStrategyExecute()
        {
            try
            {
                int userId = 0;
                var existingUserId = _fUsersFactory.GetExistingUserIdByLogin(_newUserLoginDetails.Login);
                // A result of -1 is treated as no such user; any other value is used as the
                // existing user's id.
                if (existingUserId == -1)
                {
                    userId = _fUsersFactory.CreateUserAndChangePasswordInTransaction(_newUserLoginDetails);
                }
                else
                {
                    AskIfShouldCopyOnlyPermissions();
                    _doesUserExists = true;
                    userId = existingUserId;
                }
                if (!_shouldCopyPermission)
                {
                    _status = CompanyActionStatus.SkipedByUser;
                }
                else
                {
                    // The service gets deep copies, so changes it makes to the lists or their
                    // items do not reach the stored source collections; a null removed-permissions
                    // collection stays null.
                    List<Lorvomex.Common.Defs.Interfaces.ISTEffPerm> sourcepermissionRangeCopy = DeepCopy(_sourcePermissionRange.ToList());
                    List<Lorvomex.Common.Defs.Interfaces.ISTEffPerm> sourceRemovedPermissionscopy = DeepCopy(_sourceRemovedPermissions);
                    // A false result is recorded as an error rather than thrown, so the stop time
                    // and report still follow.
                    if (!_permissionService.CopyPermissions(userId, _fLoginServiceFactory.GetCurrentLoggedUserId(), _doesUserExists, sourcepermissionRangeCopy, sourceRemovedPermissionscopy, _sourcePermissionFullCompareData))
                    {
                        _validationErrors.Add(new Exception("Nie udało się zapisać uprawnień w bazie danych."));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from lookup, creation, the dialog or copying is collected, so
                // Execute returns a report instead of throwing.
                _validationErrors.Add(ex);
            }
            _actionStopTime = _dateTimeProvider.Now();
            return GetReport();
        }

        private void AskIfShouldCopyOnlyPermissions()
        {
            // The dialog receives the target company's name, and its answer alone decides whether
            // permissions are copied onto the existing user.
            _shouldCopyPermission = _multiCompanyDialogService.DoCopyUserPolicy(_databaseLoginDetails.CompanyName);
        }
        /// <summary>
        /// Round-trips the collection through DataContractSerializer in memory to get new item
        /// objects. The distinct runtime types of the non-null items are registered as known types,
        /// so items typed by an interface can be serialized. The collection's own runtime type is
        /// the root, and the cast to List&lt;T&gt; succeeds only when that type is List&lt;T&gt;.
        /// Null input returns null.
        /// </summary>
        public static List<T> DeepCopy<T>(ICollection<T> original)
        {
            if (original == null)
                return null;

            var knownTypes = original.Where(item => item != null).Select(item => item.GetType()).Distinct();
            var serializer = new System.Runtime.Serialization.DataContractSerializer(original.GetType(), knownTypes);

            using (var memoryStream = new System.IO.MemoryStream())
            {
                serializer.WriteObject(memoryStream, original);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

                return (List<T>)serializer.ReadObject(memoryStream);
            }
        }

        protected override bool Validate()
        {
            // A null or empty range leaves nothing to copy, so it is an error.
            if (_sourcePermissionRange == null || !_sourcePermissionRange.Any())
            {
                _validationErrors.Add(new ArgumentException("Użytkownik nie posiada żadnych praw które można przenieść"));
            }
            if (_sourcePermissionFullCompareData is null)
            {
                _validationErrors.Add(new ArgumentException("Nie udało sie pobrać danych aby porównać prawa"));
            }
            return base.Validate();
        }

        public UserCopyAction SetNewUserLoginDetails(ILoginDetails newUserLoginDetails)
        {
            _newUserLoginDetails = newUserLoginDetails;
            return this;
        }

        public UserCopyAction SetSourceFullCompareData(IPermissionFullCompareDataSet sourcePermissionFullCompareData)
        {
            _sourcePermissionFullCompareData = sourcePermissionFullCompareData;
            return this;
        }
        public UserCopyAction SetSourcePermissionRange(IEnumerable<Lorvomex.Common.Defs.Interfaces.ISTEffPerm> permissionRange)
        {
            // ToList copies the references into a new list, so later changes to the caller's
            // sequence do not alter the snapshot; a null argument throws.
            _sourcePermissionRange = new ReadOnlyCollection<Lorvomex.Common.Defs.Interfaces.ISTEffPerm>(permissionRange.ToList());
            return this;
        }
    }
}
