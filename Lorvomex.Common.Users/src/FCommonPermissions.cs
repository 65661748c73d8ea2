/*
 * Defines five permission operations, identified by fixed GUIDs, and manages them for the common
 * users module: it registers their relations, checks and grants the conversion permission for the
 * current user, and creates the operations during module install and upgrade. Registration state
 * is kept per server session in a lazily created SessionData object. A lock on that object's
 * BoolLock serializes Initialize and Deinitialize within one session. The check and grant methods
 * call Initialize before looking operations up. Errors are collected into CResult objects:
 * exceptions are caught and added to the result instead of being thrown to the caller.
 */
namespace Lorvomex.Common.Users
{
    using System;
    using System.Collections.Generic;
    using Lorvomex.Common.DAL;
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.Essets;
    using Lorvomex.Common.StructTree.Struct;
    using Resources = Lorvomex.Common.Users;

    /// <summary>
    /// All state lives in the current server session rather than in static fields, so every session
    /// keeps its own initialization flags.
    /// </summary>
    public static class FCommonPermissions
    {
        static FCommonPermissions()
        {
        }

        /// <summary>
        /// The first read in a session creates a SessionData and stores it in the session, so later
        /// reads in that session get the same instance and the same flags.
        /// </summary>
        private static SessionData m_SessionData
        {
            get
            {
                // The session key is the class name, "FCommonPermissions", so the entry is shared
                // by every member of this class in the session.
                var sdName = typeof(FCommonPermissions).Name;
                var sd = FCommonServer.CurrentSession.GetData<SessionData>(sdName);

                if (sd == null)
                {
                    sd = new SessionData();
                    FCommonServer.CurrentSession[sdName] = sd;
                }
                return sd;
            }
        }

        /// <summary>
        /// The BoolLock serves two purposes: it is the lock object in Initialize and Deinitialize,
        /// and it is the flag tested there, both implicitly as a bool and through State.
        /// </summary>
        private static BoolLock m_Initialized
        {
            get
            {
                return m_SessionData.m_Initialized;
            }
            set
            {
                m_SessionData.m_Initialized = value;
            }
        }

        /// <summary>
        /// Set only while Initialize or Deinitialize is running. A nested call on the same thread
        /// gets past the lock, because Monitor locks are re-entrant, and this flag makes it return
        /// without doing any work.
        /// </summary>
        private static bool m_Initializing 
        { 
            get
            {
                return m_SessionData.m_Initializing;
            }
            set
            {
                m_SessionData.m_Initializing = value;
            }
        }

        /// <summary>
        /// A new session starts with both flags false, so the first call to Initialize in each
        /// session performs the registration.
        /// </summary>
        private class SessionData
        {
            public bool m_Initializing = false;
            public BoolLock m_Initialized = new BoolLock(false);
        }

        /// <summary>
        /// Registers permission relations for the five operation GUIDs at most once per session. If
        /// it is already initialized or already running, it returns a fresh result with nothing
        /// registered.
        /// </summary>
        public static IResult Initialize()
        {
            var result = CResult.New(Resources.Resource.FCommonPermissionsInitialize);

            // The lock is the session's own BoolLock, so calls from different sessions do not
            // block each other.
            lock (m_Initialized)
            {
                if (m_Initialized)
                    return result;

                if (m_Initializing)
                    return result;

                try
                {
                    m_Initializing = true;

                    result.Check(FEKOperations.RegisterPermissionRelations(
                        new Guid[]
                        {
                            ConversionPermissionGuid,
                            BackupPermissionGuid,
                            RestoreBackupPermissionGuid,
                            DropDatabasePermissionGuid,
                            DownloadAndInstallUpdatesPermissionGuid
                        }));

                    // The flag is set only when registration succeeded. A failed result leaves it
                    // false, so the next call tries again.
                    if (result.Success) m_Initialized.State = true;
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    // Runs after both a failed result and an exception. It unregisters the same
                    // five GUIDs so that no partial registration remains in the session.
                    if (!m_Initialized.State)
                    {
                        FEKOperations.UnregisterPermissionRelations(
                        new Guid[]
                        {
                            ConversionPermissionGuid,
                            BackupPermissionGuid,
                            RestoreBackupPermissionGuid,
                            DropDatabasePermissionGuid,
                            DownloadAndInstallUpdatesPermissionGuid
                        });
                    }

                    // Cleared in finally so that an exception cannot leave the session stuck in
                    // the initializing state.
                    m_Initializing = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Reverses Initialize. Validation with an empty validator list only produces the result
        /// object. The method returns early when the session is not initialized or when another
        /// call is in progress.
        /// </summary>
        public static IResult Deinitialize()
        {
            var result = EVRIVIKParamsValidator.Validate(
                Resources.Resource.FCommonPermissionsDeinitialize
                , new IParamValidator[0]
                );

            lock (m_Initialized)
            {
                if (!m_Initialized)
                    return result;

                if (m_Initializing)
                    return result;

                try
                {
                    m_Initializing = true;

                    FEKOperations.UnregisterPermissionRelations(
                        new Guid[]
                        {
                            ConversionPermissionGuid,
                            BackupPermissionGuid,
                            RestoreBackupPermissionGuid,
                            DropDatabasePermissionGuid, 
                            DownloadAndInstallUpdatesPermissionGuid
                        });

                    // Cleared only after the unregister call returns. If that call throws, the
                    // session stays marked initialized and the exception is added to the result.
                    m_Initialized.State = false;
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    m_Initializing = false;
                }
            }

            return result;
        }

        public static void StaticConstruct() { }

        /// <summary>
        /// Turns the out flag from CurrentUserHasConversionPermission into a result, adding a
        /// PermissionViolationException when the permission is missing.
        /// </summary>
        public static IResult CheckCurrentUserHasConversionPermission()
        {
            CResult result = new CResult(Resources.Resource.CurrentUserHasConversionPerm);
            try
            {
                bool hasPerm = false;
                result.CheckAndVerify(CurrentUserHasConversionPermission(out hasPerm));
                if (!hasPerm)
                    result.Add(new PermissionViolationException(null, "Zalogowany użytkownik nie ma uprawnień do konwersji danych firmy do nowej wersji"));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Returns the same fixed value on every read. This GUID and the four below are passed to
        /// registration, to operation lookup and to operation creation, so those calls must all use
        /// the same values.
        /// </summary>
        public static Guid ConversionPermissionGuid
        {
            get
            {
                return new Guid("{4C909ADD-DD7E-4296-92B4-007718BE8742}");
            }
        }

        public static Guid BackupPermissionGuid
        {
            get
            {
                return new Guid("{3F9F135C-D117-4AF3-B117-6ED7D93AFC63}");
            }
        }

        public static Guid RestoreBackupPermissionGuid
        {
            get
            {
                return new Guid("{D9CFE10B-C8F0-4CFC-84A6-DE2F8B7D03FA}");
            }
        }

        public static Guid DropDatabasePermissionGuid
        {
            get
            {
                return new Guid("{73DA554F-A6ED-4214-8BA9-044BCBFCFE79}");
            }
        }

        public static Guid DownloadAndInstallUpdatesPermissionGuid
        {
            get
            {
                return new Guid("{079471A8-DA0A-4D9C-9C09-B5576F098673}");
            }
        }

        /// <summary>
        /// Tries the cheap cases first. Initialize must succeed; then a common-data session grants
        /// the permission; then a user with the admin role is granted it; only then is the stored
        /// operation looked up and access verified. Every early exit leaves has false, except the
        /// common-data and admin cases.
        /// </summary>
        public static IResult CurrentUserHasConversionPermission(out bool has)
        {
            CResult result = new CResult(Resources.Resource.CurrentUserHasConversionPerm);
            has = false;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            // In a common-data session, or when CD is set, the permission is granted without
            // resolving any user.
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData || FCommonServer.CurrentSession.CD)
            {
                has = true;
                return result;
            }

            try
            {
                IIdentifier userId = null;
                result.Check(FLoginService.GetCurrentUserId(out userId));
                // If the current user id is missing or empty, the method returns with has false
                // and without adding an error of its own.
                if (!result.Success || CIdentifier.IsNullOrEmpty(userId))
                    return result;

                // Example: for an admin user HasAdminRole sets has to true, and the method returns
                // before looking up the conversion operation.
                result.Check(FRoles.HasAdminRole(userId, out has));
                if (has)
                    return result;

                IOperation oper;
                result.Check(FEKOperations.GetOperation(new CIdentifier(ConversionPermissionGuid), out oper));
                if (!result.Success)
                    return result;

                // A successful lookup that finds no operation is reported as
                // ConversionPermissionNotFoundException rather than treated as a denial.
                if (oper == null)
                {
                    result.Add(new ConversionPermissionNotFoundException());
                    return result;
                }

                result.Check(FOPermissions.VerifyAccess(userId, new IOperation[] { oper }, out has));
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Resolves the current user and delegates to the overload. When the user id is empty,
        /// nothing is granted.
        /// </summary>
        public static IResult GrantAccessToConversionPerm()
        {
            CResult result = new CResult(Resources.Resource.GrantAccessToConversionPerm);

            try
            {
                IIdentifier userId = null;
                result.Check(FLoginService.GetCurrentUserId(out userId));
                if (!result.Success || CIdentifier.IsNullOrEmpty(userId))
                    return result;

                // The overload's own result is returned as it stands, not merged into this
                // method's result.
                return GrantAccessToConversionPerm(userId);
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// The validator rejects a null userId and CIdentifier.Empty. The conversion operation must
        /// already exist, which _InstallConversionPermission ensures during Install.
        /// </summary>
        public static IResult GrantAccessToConversionPerm(IIdentifier userId)
        {
            CResult result = EVRIVIKParamsValidator.Validate(
                Resources.Resource.GrantAccessToConversionPermID
                , new IParamValidator[] {
                    new CParamValidator("userId", userId, new object[]{ null, CIdentifier.Empty })
                });

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                IOperation oper;
                result.Check(FEKOperations.GetOperation(new CIdentifier(ConversionPermissionGuid), out oper));
                if (!result.Success)
                    return result;

                if (oper == null)
                {
                    result.Add(new ConversionPermissionNotFoundException());
                    return result;
                }

                // Grants the single conversion operation to the given user.
                result.Check(FOPermissions.GrantAccess(userId, new IOperation[] { oper }, true));
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #region instalacja / upgrade

        /// <summary>
        /// This element kind owns all five operations. Only _InstallConversionPermission creates
        /// it; the backup and auto-update installers just look it up, so they depend on it running
        /// first.
        /// </summary>
        private static Guid ADMElementKindGuid
        {
            get
            {
                return new Guid("{3D73D893-90F0-456f-9EB5-C9816A58A8A0}");
            }
        }

        /// <summary>
        /// Runs only when the target version is at or above FirstCommonDatabaseVersion and the
        /// session is not in common-data mode. The order matters: the conversion install creates
        /// the ADM element kind and the conversion operation, and the following steps read them.
        /// </summary>
        public static IResult Install(IModuleInstallParams installParams)
        {
            CResult result = new CResult("Install");

            try
            {
                if (installParams.TargetVersion.Version >= FDALUpgrader.FirstCommonDatabaseVersion)
                {
                    if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData || FCommonServer.CurrentSession.CD)
                        return result;

                    // Must run before GrantAccessToConversionPerm, which fails with
                    // ConversionPermissionNotFoundException when the conversion operation is not
                    // found.
                    result.CheckAndVerify(_InstallConversionPermission());
                    result.CheckAndVerify(GrantAccessToConversionPerm());
                    // Looks up the element kind created by the previous install step and adds the
                    // backup, restore and drop-database operations under it.
                    result.CheckAndVerify(_InstallBackupManagementPermissions());
                    result.CheckAndVerify(_GrantAccessToBackupManagementPermissions());
                    // Unlike the upgrade path, a fresh install also moves admins to the AdminIT
                    // role in the same step.
                    result.CheckAndVerify(InstallNewAutoUpdatePermission());
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Applies the steps for each version the module passes through. Example: with
        /// CurrentVersion 4.10, 4.10 is below 18.10, so the backup permissions are installed and
        /// granted; with CurrentVersion 18.10 that block is skipped.
        /// </summary>
        public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
        {
            CResult result = new CResult("Upgrade");

            try
            {
                //upgrade dbv 4.10 => 18.10
                if (upgradeParams.CurrentVersion.Version < new Version(18, 10))
                {
                    result.CheckAndVerify(_InstallBackupManagementPermissions());
                    result.CheckAndVerify(_GrantAccessToBackupManagementPermissions());
                }

                //upgrade up to 22.00
                if (upgradeParams.UpgradingModuleToVersion(new Version(22, 0)))
                {
                    // Creates the download-and-install-updates operation without the role changes
                    // that InstallNewAutoUpdatePermission performs.
                    result.CheckAndVerify(InstallAutoUpdatePermission());
                    // This call goes through Check, not CheckAndVerify like the other steps.
                    result.Check(FRoles.AddSAOperToAdmin());
                }
                //upgrade up to 22.10
                if (upgradeParams.UpgradingModuleToVersion(new Version(22, 10)))
                {
                    // The same role update runs here for 22.10 and again for 22.20.
                    result.CheckAndVerify(UpdateAutoUpdatePermission());
                }
                //upgrade up to 22.20
                if (upgradeParams.UpgradingModuleToVersion(new Version(22, 20)))
                {
                    result.CheckAndVerify(UpdateAutoUpdatePermission());
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Finds the ADM element kind, or creates it when it is missing, then secures it with the
        /// conversion operation. Sessions in common-data mode skip all of this.
        /// </summary>
        private static IResult _InstallConversionPermission()
        {
            CResult result = new CResult(Resources.Resource._InstallConversionPermission);

            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData || FCommonServer.CurrentSession.CD)
                return result;

            try
            {
                #region adm element kind
                bool elementKindExists = false;
                result.Check(FElementKind.ElementKindExistsByGuid(ADMElementKindGuid, out elementKindExists));
                // Uses the implicit bool conversion of CResult to stop after a failed existence
                // check.
                if (!result)
                    return result;

                IElementKind elementKind = null;

                if (elementKindExists)
                    result.Check(FElementKind.GetElementKindByGuid(
                        ADMElementKindGuid
                        , out elementKind));
                else
                {
                    result.Check(FElementKind.NewElementKind(out elementKind));
                    if (!result)
                        return result;

                    // A new element kind gets its GUID as both Id and Shortcut text, and the owner
                    // "CMN".
                    elementKind.Name = Resources.Resource.ADMElementKindName;
                    elementKind.Shortcut = ADMElementKindGuid.ToString();
                    elementKind.Id.GuidId = ADMElementKindGuid;
                    elementKind.Owner = "CMN";

                    result.Check(FElementKind.SaveElementKind(elementKind));
                }
                #endregion adm element kind

                #region instalacja consolidation
                IOperation consOper = null;

                // The operation exists only in memory here. It is stored through SecureElementKind
                // below.
                result.Check(FEKOperations.NewOperation(out consOper));
                consOper.Id.GuidId = ConversionPermissionGuid;
                consOper.Shortcut = ConversionPermissionGuid.ToString();
                consOper.Name = Resources.Resource.ConversionPermissionShortcut;
                consOper.Description = Resources.Resource.ConversionPermissionDsc;

                List<IOperation> operationsToSecure = new List<IOperation>();
                operationsToSecure.Add(consOper);

                bool isElementKindAlreadySecured = false;
                result.Check(FPermissions.IsElementKindAlreadySecured(elementKind.Id, out isElementKindAlreadySecured));
                if (!result.Success) return result;

                // An element kind that is already secured is left as it is, so running the install
                // again does not secure it a second time.
                if (!isElementKindAlreadySecured)
                {
                    result.Check(FPermissions.SecureElementKind(elementKind.Id, FEssets.AllDataSetName, "", operationsToSecure));
                }
                #endregion instalacja consolidation
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Grants the backup, restore and drop-database operations to the current user in a single
        /// call. All three must be found first: the first one missing stops the method with an
        /// EVRIVIKUtilityException naming it.
        /// </summary>
        private static IResult _GrantAccessToBackupManagementPermissions()
        {
            CResult result = new CResult(Resources.Resource.GrantAccessToBackupManagementPermissions);
            try
            {
                IIdentifier userId = null;
                result.Check(FLoginService.GetCurrentUserId(out userId));
                if (!result.Success || CIdentifier.IsNullOrEmpty(userId))
                    return result;

                // Runs after the user id is resolved, so a session without a user returns before
                // any registration happens.
                result.Check(Initialize());
                if (!result.Success)
                    return result;

                try
                {
                    IOperation backupOper;
                    result.Check(FEKOperations.GetOperation(new CIdentifier(BackupPermissionGuid), out backupOper));
                    if (!result.Success)
                        return result;

                    if (backupOper == null)
                    {
                        result.Add(new EVRIVIKUtilityException(Resources.Resource.BackupPermissionNotFoundException));
                        return result;
                    }

                    IOperation restoreOper;
                    result.Check(FEKOperations.GetOperation(new CIdentifier(RestoreBackupPermissionGuid), out restoreOper));
                    if (!result.Success)
                        return result;

                    if (restoreOper == null)
                    {
                        result.Add(new EVRIVIKUtilityException(Resources.Resource.RestoreBackupPermissionNotFoundException));
                        return result;
                    }

                    IOperation dropDatabaseOper;
                    result.Check(FEKOperations.GetOperation(new CIdentifier(DropDatabasePermissionGuid), out dropDatabaseOper));
                    if (!result.Success)
                        return result;

                    if (dropDatabaseOper == null)
                    {
                        result.Add(new EVRIVIKUtilityException(Resources.Resource.DropDatabasePermissionNotFoundException));
                        return result;
                    }

                    // If GrantAccess fails, the inner catch records the exception, and the result
                    // is returned from inside the outer try.
                    result.Check(FOPermissions.GrantAccess(userId, new IOperation[] { backupOper, restoreOper, dropDatabaseOper }, true));
                }
                catch (Exception e)
                {
                    result.Add(e);
                }

                return result;
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Builds the backup, restore and drop-database operations and adds them under the ADM
        /// element kind. The element kind is only looked up here, never created.
        /// </summary>
        private static IResult _InstallBackupManagementPermissions()
        {
            CResult result = new CResult(Resources.Resource._InstallBackupManagementPermissions);

            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData || FCommonServer.CurrentSession.CD)
                return result;

            try
            {
                if (!result) return result;

                IElementKind elementKind = null;
                result.Check(FElementKind.GetElementKindByGuid(
                        ADMElementKindGuid
                        , out elementKind));

                #region backup permission

                IOperation operBackup = null;

                // Each operation takes its fixed GUID as Id and its GUID text as Shortcut, with
                // the name and description taken from resources.
                result.Check(FEKOperations.NewOperation(out operBackup));
                operBackup.Id.GuidId = BackupPermissionGuid;
                operBackup.Shortcut = BackupPermissionGuid.ToString();
                operBackup.Name = Resources.Resource.BackupPermissionName;
                operBackup.Description = Resources.Resource.BackupPermissionDescription;

                #endregion backup permission

                #region restore permission

                IOperation operRestore = null;

                result.Check(FEKOperations.NewOperation(out operRestore));
                operRestore.Id.GuidId = RestoreBackupPermissionGuid;
                operRestore.Shortcut = RestoreBackupPermissionGuid.ToString();
                operRestore.Name = Resources.Resource.RestoreBackupPermissionName;
                operRestore.Description = Resources.Resource.RestoreBackupPermissionDescription;

                #endregion restore permission

                #region drop database permission

                IOperation operDropDatabase = null;

                result.Check(FEKOperations.NewOperation(out operDropDatabase));
                operDropDatabase.Id.GuidId = DropDatabasePermissionGuid;
                operDropDatabase.Shortcut = DropDatabasePermissionGuid.ToString();
                operDropDatabase.Name = Resources.Resource.DropDatabasePermissionName;
                operDropDatabase.Description = Resources.Resource.DropDatabasePermissionDescription;

                #endregion drop database permission

                // All three operations are added to the element kind's id in one call.
                FEKOperations.AddOperation(new List<IOperation>() { operBackup, operRestore, operDropDatabase }, elementKind.Id);
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Adds the single download-and-install-updates operation under the ADM element kind. The
        /// upgrade to 22.0 calls it directly; InstallNewAutoUpdatePermission calls it together with
        /// role changes.
        /// </summary>
        private static IResult InstallAutoUpdatePermission()
        {
            CResult result = new CResult(Resources.Resource._InstallDownloadAndInstallUpdatesPermission);

            try
            {
                if (!result) return result;

                IElementKind elementKind = null;
                result.Check(FElementKind.GetElementKindByGuid(
                        ADMElementKindGuid
                        , out elementKind));

                #region auto update permission

                IOperation autoUpdateOper = null;

                result.Check(FEKOperations.NewOperation(out autoUpdateOper));
                autoUpdateOper.Id.GuidId = DownloadAndInstallUpdatesPermissionGuid;
                autoUpdateOper.Shortcut = DownloadAndInstallUpdatesPermissionGuid.ToString();
                autoUpdateOper.Name = Resources.Resource.DownloadAndInstallUpdatesPermissionName;
                autoUpdateOper.Description = Resources.Resource.DownloadAndInstallUpdatesPermissionDescription;

                #endregion auto update permission

                var operations = new List<IOperation>() { autoUpdateOper };
                // Unlike the backup installer, this checks the AddOperation result.
                result.Check(FEKOperations.AddOperation(operations, elementKind.Id));
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Used by Install. It creates the auto-update operation, removes the SA operation from the
        /// admin role, adds the AdminIT role and assigns it to admins.
        /// </summary>
        private static IResult InstallNewAutoUpdatePermission()
        {
            CResult result = new CResult(Resources.Resource._InstallDownloadAndInstallUpdatesPermission);

            try
            {
                result.Check(InstallAutoUpdatePermission());
                // The upgrade to 22.0 adds the SA operation to the admin role instead;
                // UpdateAutoUpdatePermission later applies this same removal.
                result.Check(FRoles.RemoveSAOperFromAdmin());
                result.Check(FRoles.AddAdminITRole());
                result.Check(FRoles.AddAdminITRoleToAdmins());
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Applies only the role changes from InstallNewAutoUpdatePermission, for databases where
        /// the operation already exists. Upgrade runs it for 22.10 and for 22.20.
        /// </summary>
        private static IResult UpdateAutoUpdatePermission()
        {
            // The result is labeled with the method name instead of a resource string.
            CResult result = new CResult(nameof(UpdateAutoUpdatePermission));

            try
            {
                if (!result) return result;

                result.Check(FRoles.RemoveSAOperFromAdmin());
                result.Check(FRoles.AddAdminITRole());
                result.Check(FRoles.AddAdminITRoleToAdmins());
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #endregion instalacja / upgrade
    }
}
