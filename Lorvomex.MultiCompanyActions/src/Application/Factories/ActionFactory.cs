/*
 * Turns an action descriptor into a ready-to-run CompanyActionBase. The constructor stores six
 * collaborators once. CreateAction picks one private builder by the action's Name string. Each
 * builder constructs its action with only the collaborators that action needs, then chains setters
 * that copy values from the general parameters or login details onto it. The same collaborator
 * instances are handed to every action this factory creates, so any state they hold is shared
 * across actions.
 */
using Lorvomex.MultiCompanyActions.Application.Actions.User;
using Lorvomex.MultiCompanyActions.Application.Services;
using Lorvomex.MultiCompanyActions.Business.Actions;
using Lorvomex.MultiCompanyActions.Business.Actions.Database;
using Lorvomex.MultiCompanyActions.Interfaces.Enums;
using Lorvomex.MultiCompanyActions.Interfaces.Interfaces;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using Lorvomex.MultiCompanyActions.Interfaces.MultiCompanyService;
using Lorvomex.MultiCompanyActions.Interfaces.Providers;
using Lorvomex.MultiCompanyActions.References.Backup;
using Lorvomex.MultiCompanyActions.References.LoginService;
using Lorvomex.MultiCompanyActions.References.Users;
using System;

namespace Lorvomex.MultiCompanyActions.Application.Factories
{
    public sealed class ActionFactory
    {
        private readonly DBAdministratorFactory _dbAdminFactory;
        private readonly IMultiCompanyPermissionsService _permissionsService;
        private readonly FUsersFactory _fUserFactory;
        private readonly FLoginServiceFactory _fLoginServiceFactory;
        private readonly IMultiCompanyDialogService _multiCompanyDialogService;
        private readonly IDateTimeProvider _dateTimeProvider;


        /// <summary>
        /// Stores the dependencies as given, with no null checks. The parameter order differs from
        /// the field order: the users factory comes before the permissions service.
        /// </summary>
        public ActionFactory(DBAdministratorFactory dbAdminFactory, FUsersFactory fUserFactory, IMultiCompanyPermissionsService permissionsService, FLoginServiceFactory fLoginServiceFactory, IMultiCompanyDialogService multiCompanyDialogService, IDateTimeProvider dateTimeProvider)
        {
            _dbAdminFactory = dbAdminFactory;
            _fUserFactory = fUserFactory;
            _permissionsService = permissionsService;
            _fLoginServiceFactory = fLoginServiceFactory;
            _multiCompanyDialogService = multiCompanyDialogService;
            _dateTimeProvider = dateTimeProvider;
        }

        /// <summary>
        /// Matching on Name is exact and case-sensitive. Any other name throws
        /// NotImplementedException, with action.ToString() as the message. databaseLoginDetails is
        /// dereferenced only for "DatabaseMakeBackup", and generalParams only for the "User…"
        /// names; "DatabaseConversion" reads neither. For example, Name "UserDelete" reaches
        /// GetUserDeleteAction, which reads only generalParams.TargetUserLogin.
        /// </summary>
        public CompanyActionBase CreateAction(IActionNames action, IGeneralMultiCompanyParams generalParams, IDatabaseLoginDetails databaseLoginDetails) =>
            action.Name switch
            {
                "DatabaseMakeBackup" => GetMakeBackupAction(databaseLoginDetails.BackupLocationPath),
                "DatabaseConversion" => GetConversionDbAction(),
                "UserCopy" => GetUserCopyAction(generalParams),
                "UserChangePassword" => GetUserChangePasswordAction(generalParams),
                "UserCopyPermissions" => GetUserCopyPermissionsAction(generalParams),
                "UserDelete" => GetUserDeleteAction(generalParams),
                "UserBlock" => GetUserBlockAction(generalParams),
                _ => throw new NotImplementedException(action.ToString()),
            };

        /// <summary>
        /// The backup location path from the login details becomes the file path. The value
        /// returned by the last chained setter is what the factory returns.
        /// </summary>
        private DatabaseBackupAction GetMakeBackupAction(string fileNameWithPath)
            => new DatabaseBackupAction(_dbAdminFactory, _dateTimeProvider)
               .SetFilePath(fileNameWithPath);

        /// <summary>
        /// Conversion needs only the time provider and takes no parameters from the caller.
        /// </summary>
        private DatabaseConversionAction GetConversionDbAction()
            => new DatabaseConversionAction(_dateTimeProvider);

        /// <summary>
        /// This is the only builder that passes the dialog service. It reads the new user's login
        /// details plus the source permission data and range.
        /// </summary>
        private UserCopyAction GetUserCopyAction(IGeneralMultiCompanyParams generalParams)
            => new UserCopyAction(_fUserFactory, _permissionsService, _fLoginServiceFactory, _multiCompanyDialogService, _dateTimeProvider)
                .SetNewUserLoginDetails(generalParams.NewUserLoginDetails)
                .SetSourceFullCompareData(generalParams.SourcePermissionFullCompareData)
                .SetSourcePermissionRange(generalParams.SourceUserPermissions);

        /// <summary>
        /// Password change reads the target login and the new password; neither value is checked
        /// here.
        /// </summary>
        private UserChangePasswordAction GetUserChangePasswordAction(IGeneralMultiCompanyParams generalParams)
            => new UserChangePasswordAction(_fUserFactory, _dateTimeProvider)
                .SetTargetUserLogin(generalParams.TargetUserLogin)
                .SetNewPassword(generalParams.NewPassword);

        /// <summary>
        /// This builder is like the copy action, but it targets an existing login instead of new
        /// user login details, and it gets no dialog service.
        /// </summary>
        private UserCopyPermissionsAction GetUserCopyPermissionsAction(IGeneralMultiCompanyParams generalParams)
            => new UserCopyPermissionsAction(_fUserFactory, _permissionsService, _fLoginServiceFactory, _dateTimeProvider)
                .SetTargetUserLogin(generalParams.TargetUserLogin)
                .SetSourceFullCompareData(generalParams.SourcePermissionFullCompareData)
                .SetSourcePermissionRange(generalParams.SourceUserPermissions);

        /// <summary>
        /// Delete and block take identical inputs: the users factory, the time provider and the
        /// target login.
        /// </summary>
        private UserDeleteAction GetUserDeleteAction(IGeneralMultiCompanyParams generalParams)
            => new UserDeleteAction(_fUserFactory, _dateTimeProvider)
                .SetTargetUserLogin(generalParams.TargetUserLogin);

        private UserBlockAction GetUserBlockAction(IGeneralMultiCompanyParams generalParams)
            => new UserBlockAction(_fUserFactory, _dateTimeProvider)
                .SetTargetUserLogin(generalParams.TargetUserLogin);
    }
}
