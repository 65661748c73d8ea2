/*
 * Keeps user-related state and hooks for each server session. It also routes user change checks
 * and change notifications, and upgrades and re-encrypts stored user rows. The static constructor
 * hooks SessionOpened. For each session, that handler registers the DSUsers schema with its
 * upgrade processor, subscribes to remote user-change values in FContext, and attaches firm
 * logon/logoff handlers. On firm logon, data history gets resolvers that map user ids to login
 * data. Every handler list lives in a CSessionData object kept in the current session.
 * CanChangeUser runs the built-in rules and then the UserChanging and legacy RemovingUser
 * handlers. InvokeUserChanged sends a completed change to the UserChanged handlers, publishes it
 * to other sessions when it is local, and raises the legacy per-type event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Fasada użytkowników systemu
    /// </summary>
    public static partial class FUsers
    {
        /// <summary>
        /// Context key under which local user changes are published and remote ones are received.
        /// It is always used together with NOTIFICATION_CONTEXT_KEY, both when publishing in
        /// NotifyRemoteServiceOnChangedUser and when subscribing in FCommonServer_SessionOpened.
        /// </summary>
        private const string GE_CHANGED_USER_KEY = "GlobalEvent_FUsers.ChangedUser_{4B36B32A-C466-43a8-BC34-F833145FA1CF}";
        private const string NOTIFICATION_CONTEXT_KEY = "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}";
        #region Keys

        internal const string PASSWORD_HISTORY_LIST = "UserPasswordHistoryList_{980D957F-DB85-46b3-8FD6-59FBAC49B75E}";
        internal const string PASSWORD_KEY = "UPK_{5F6145CD-D4A0-4601-95AC-0A09EF4DD49B}";
        /// <summary>
        /// Key in a user's ConfigurationData whose value is read as a Dictionary&lt;string,
        /// object&gt;. The upgrade helpers below write corrected values into that dictionary next
        /// to the user's properties.
        /// </summary>
        internal const string SHADOW_VAULT_KEY = "{77FE263D-58FE-455e-B313-A8C687844523}";

        /// <summary>
        /// Keys inside the shadow vault dictionary. The date helper writes ACTIVE_FROM_KEY,
        /// ACTIVE_TO_KEY and PWD_LAST_CHANGE_KEY, and the login-name helper writes LOGIN_KEY.
        /// </summary>
        private const string DISABLED_KEY = "{AEA1787B-EAB6-4847-A59F-A7E11DED0D55}";
        private const string ACTIVE_FROM_KEY = "{052AB082-F1EB-4a3e-91CF-C7828E1DAA10}";
        private const string ACTIVE_TO_KEY = "{5FD9F777-30F1-4a92-AD33-FAB3521E84C1}";
        private const string AUTHENTICATION_KEY = "{05C4AA1A-0B0B-4042-AFC0-183D525B4CFC}";
        private const string ID_KEY = "{471FB5FD-B471-4f29-A9F9-0AA2D1B74119}";
        private const string GUID_KEY = "{4C00926A-1B17-46c8-9E61-73BA636512E7}";
        private const string PWD_LAST_CHANGE_KEY = "{ADB9428B-70B4-4165-AB2B-1A865B4930B9}";
        private const string PWD_SHADOW_KEY = "{7C838963-373D-4b45-BF3F-FCD1C8435BC3}";
        private const string LOGIN_KEY = "{45CFBD70-0148-40ad-B738-3E12AFC31194}";
        internal const string DOMAIN_SID_KEY = "{B3863BA7-4AA9-4929-BBD3-70D0A467FBCC}";

        #endregion

        #region Private Members

        private static UserTokenData userTokenData;

        #endregion

        #region CSessionData
        
        /// <summary>
        /// Finds this class's state in FCommonServer.CurrentSession under the key
        /// typeof(FUsers).Name, creating and storing a new CSessionData on first access. As a
        /// result, every handler list below is kept per session, not per process.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string tKey = typeof(FUsers).Name;
                CSessionData tData = FCommonServer.CurrentSession.GetData<CSessionData>(tKey);
                if (tData == null)
                {
                    tData = new CSessionData();
                    FCommonServer.CurrentSession[tKey] = tData;
                }

                return tData;
            }
        }

        /// <summary>
        /// Legacy event. Adding a duplicate handler or removing an unknown one is silently ignored,
        /// unlike UserChanging. These handlers are called only from CanChangeUser, for Delete
        /// changes, after every UserChanging handler has run.
        /// </summary>
        [Obsolete("Używaj event'u UserChanging")]
        [ObsoleteFrom("12.0.2.0")]
        public static event EventHandler<CancelRemovingUserEventArgs> RemovingUser
        {
            add
            {
                // The handler list object itself is the lock, so add and remove on the same
                // session's list are serialized.
                lock (SessionData.RemovingUserHandlers)
                {
                    if (!SessionData.RemovingUserHandlers.Contains(value))
                    {
                        SessionData.RemovingUserHandlers.Add(value);
                    }
                }
            }
            remove
            {
                lock (SessionData.RemovingUserHandlers)
                {
                    if (SessionData.RemovingUserHandlers.Contains(value))
                    {
                        SessionData.RemovingUserHandlers.Remove(value);
                    }
                }
            }
        }

        /// <summary>
        /// Legacy event raised by InvokeUserChanged only when ChangeType is Delete. Its args carry
        /// Id, IdsList and RemoteNotification copied from the UserChangedEventArgs.
        /// </summary>
        [Obsolete("Używaj event'u UserChanged")]
        [ObsoleteFrom("12.0.2.0")]
        public static event EventHandler<RemovedUserEventArgs> RemovedUser
        {
            add
            {
                lock (SessionData.RemovedUserHandlers)
                {
                    if (!SessionData.RemovedUserHandlers.Contains(value))
                    {
                        SessionData.RemovedUserHandlers.Add(value);
                    }
                }
            }
            remove
            {
                lock (SessionData.RemovedUserHandlers)
                {
                    if (SessionData.RemovedUserHandlers.Contains(value))
                    {
                        SessionData.RemovedUserHandlers.Remove(value);
                    }
                }
            }
        }

        /// <summary>
        /// Legacy event raised by InvokeUserChanged only for DataChangeType.Add. Duplicates and
        /// unknown removals are ignored, as for the other legacy events.
        /// </summary>
        [Obsolete("Używaj event'u UserChanged")]
        [ObsoleteFrom("12.0.2.0")]
        public static event EventHandler<AddedUserEventArgs> AddedUserEvent
        {
            add
            {
                lock (SessionData.AddedUserHandlers)
                {
                    if (!SessionData.AddedUserHandlers.Contains(value))
                    {
                        SessionData.AddedUserHandlers.Add(value);
                    }
                }
            }
            remove
            {
                lock (SessionData.AddedUserHandlers)
                {
                    if (SessionData.AddedUserHandlers.Contains(value))
                    {
                        SessionData.AddedUserHandlers.Remove(value);
                    }
                }
            }
        }

        /// <summary>
        /// Legacy event raised by InvokeUserChanged only for DataChangeType.Modify.
        /// </summary>
        [Obsolete("Używaj event'u UserChanged")]
        [ObsoleteFrom("12.0.2.0")]
        public static event EventHandler<ModifiedUserEventArgs> ModifiedUserEvent
        {
            add
            {
                lock (SessionData.ModifiedUserHandlers)
                {
                    if (!SessionData.ModifiedUserHandlers.Contains(value))
                    {
                        SessionData.ModifiedUserHandlers.Add(value);
                    }
                }
            }
            remove
            {
                lock (SessionData.ModifiedUserHandlers)
                {
                    if (SessionData.ModifiedUserHandlers.Contains(value))
                    {
                        SessionData.ModifiedUserHandlers.Remove(value);
                    }
                }
            }
        }

        #endregion

        #region Data History

        /// <summary>
        /// Only returns a named result. The resolvers registered at firm logon are not unregistered
        /// here.
        /// </summary>
        private static IResult FApplication_FirmLoggingOff(object sender, EventArgs args)
        {
            CResult tResult = new CResult("FUsers: Notification Unsubscription");
            
            return tResult;
        }

        /// <summary>
        /// Registers _ReadUserData and _SaveUserData with FDataHistory, so that data history can
        /// turn user ids into login data and record logins it does not know yet. Any registration
        /// error is collected into the returned result.
        /// </summary>
        private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            CResult tResult = new CResult("FUsers: Notifications Subscription");

            tResult.Check(FDataHistory.RegisterUserResolvers(_ReadUserData, _SaveUserData));

            return tResult;
        }

        /// <summary>
        /// Turns a history user id into UserData. A known user gives its own Guid and login, this
        /// process's machine name and an empty data source. Otherwise, the first ExternalLogins row
        /// with the same Guid is used. A null or empty id, or no matching row, leaves userData
        /// null. A failed ExternalLogins read throws through CResult.Verify.
        /// </summary>
        private static void _ReadUserData(IIdentifier userId, out FDataHistory.UserData userData)
        {
            userData = null;
            if (CIdentifier.IsNullOrEmpty(userId)) return;
            
            // Only the Guid part of the incoming identifier is used for both lookups.
            CIdentifier id = new CIdentifier(userId.GuidId);

            IUser user;
            // A failed GetUser call is treated like a missing user, so lookup falls through to the
            // external logins table.
            if (GetUser(id, out user).Error || user == null)
            {
                //Get login info from external logins table
                DSUsers.ExternalLoginsDataTable data = new DSUsers.ExternalLoginsDataTable();
                CResult.Verify(DALFExec.ExecuteCmd(new CDALRequest(data, new CCondition(data.GuidColumn, SSOperationType.Equal, id.GuidId))));

                if (data.Rows.Count > 0)
                {
                    DSUsers.ExternalLoginsRow row = data.Rows[0] as DSUsers.ExternalLoginsRow;
                    userData = new FDataHistory.UserData(row.Guid, row.LoginName, row.Machine, row.DataSource);
                }
            }
            else
            {
                // The machine name is taken from the current process, not from any stored value.
                userData = new FDataHistory.UserData(user.Id.GuidId, user.LoginName, Environment.MachineName, string.Empty);
            }
        }

        /// <summary>
        /// Counterpart of _ReadUserData. A row goes into ExternalLogins only when the Guid is not a
        /// regular user and no row with that Guid exists yet. Repeated calls for one Guid therefore
        /// add at most one row. Null data or Guid.Empty does nothing.
        /// </summary>
        private static void _SaveUserData(FDataHistory.UserData userData)
        {
            if (userData == null || Guid.Empty == userData.Id) return;

            CIdentifier id = new CIdentifier(userData.Id);

            IUser user;
            if (GetUser(id, out user).Error || user == null)
            {
                //Get login info from external logins table
                DSUsers.ExternalLoginsDataTable data = new DSUsers.ExternalLoginsDataTable();
                CResult.Verify(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandRead", data, new ICondition[] { new CCondition(data.GuidColumn, SSOperationType.Equal, userData.Id) })));

                // An existing row is left untouched, even if LoginName in userData differs.
                if (data.Rows.Count == 0)
                {
                    //Save login info in the external logins table

                    DSUsers.ExternalLoginsRow row = data.NewExternalLoginsRow();
                    row.Guid = id.GuidId;
                    row.LoginName = userData.LoginName;
                    // The machine recorded is the one running this code; userData carries no
                    // machine value that is used here.
                    row.Machine = Environment.MachineName;
                    row.DataSource = string.Empty;
                    data.Rows.Add(row);

                    CResult.Verify(DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedCommandSave", data)));
                }
            }
        }

        #endregion

        #region SIGNAL Users Changed

        /// <summary>
        /// Handles user changes published under GE_CHANGED_USER_KEY. Values created in this session
        /// are dropped, because InvokeUserChanged already raised them locally. Setting
        /// RemoteNotification on the rebuilt args stops InvokeUserChanged from publishing the
        /// change again, which would otherwise bounce between sessions.
        /// </summary>
        private static void _UserChangedRemotelyEventHandler(Object sender, ContextEventArgs args)
        {
            NotificationValue notifValue = args.Value as NotificationValue;

            if (notifValue != null)
            {
                if (notifValue.GeneratedInThisSession) return;

                DataChangedEventArgs dataArgs = notifValue.Value as DataChangedEventArgs;
                if (dataArgs != null)
                {
                    UserChangedEventArgs usrArgs = new UserChangedEventArgs(dataArgs);
                    usrArgs.RemoteNotification = RemoteNotificationInformation.FromNotificationValue(notifValue);
                    CResult.Verify(InvokeUserChanged(usrArgs));
                }
            }
        }

        /// <summary>
        /// Publishes the change to other sessions by setting the shared context value;
        /// _UserChangedRemotelyEventHandler is the receiving side. Failure throws through
        /// CResult.Verify.
        /// </summary>
        private static void NotifyRemoteServiceOnChangedUser(UserChangedEventArgs args)
        {
            CResult.Verify(FContext.SetValue(GE_CHANGED_USER_KEY, new DataChangedEventArgs(args), NOTIFICATION_CONTEXT_KEY));
        }

        #endregion

        #region CONFIG Internal Funtions

        /// <summary>
        /// The policy is resolved in this order: PasswordPolicyScope.CurrentPolicy if set, then the
        /// global config entity "UsersPasswordPolicy", then a new DefaultPasswordPolicy. For
        /// example, with no scoped policy and no entity, the getter returns a default policy and
        /// also defines the entity with it. A later read then finds the stored entry.
        /// </summary>
        private static IPasswordPolicy passwordPolicy
        {
            get
            {
                IPasswordPolicy tReturn;

                //Sprawdź najpierw czy dla bierzącego usera jest zdefiniowana polityka zmiany haseł
                tReturn = PasswordPolicyScope.CurrentPolicy;
                if (tReturn != null)
                {
                    return tReturn;
                }

                bool tExists;
                CResult.Verify(FConfig.EntityExists("UsersPasswordPolicy", ConfigEntryScope.Global, out tExists));
                if (tExists)
                {
                    CResult.Verify(FConfig.GetEntityValue("UsersPasswordPolicy", ConfigEntryScope.Global, out tReturn));
                }

                if (tReturn == null)
                {
                    tReturn = new DefaultPasswordPolicy();
                }

                // The default is stored only when the entity was missing. An existing entity
                // holding null yields a default policy that is not written back.
                if (!tExists)
                {
                    CResult.Verify(FConfig.DefineEntity("UsersPasswordPolicy", tReturn, ConfigEntryScope.Global));
                }

                return tReturn;
            }
            // Writes only the global entity, storing DefaultPasswordPolicy in place of null. A
            // scoped policy still takes precedence when the getter runs.
            set
            {
                bool tExists;
                CResult.Verify(FConfig.EntityExists("UsersPasswordPolicy", ConfigEntryScope.Global, out tExists));

                if (value == null)
                {
                    value = new DefaultPasswordPolicy();
                }

                if (tExists)
                {
                    CResult.Verify(FConfig.SetEntityValue("UsersPasswordPolicy", value, ConfigEntryScope.Global));                 
                }
                else
                {
                    CResult.Verify(FConfig.DefineEntity("UsersPasswordPolicy", value, ConfigEntryScope.Global));
                }
            }
        }
        #endregion



        #region Event Registration

        /// <summary>
        /// Runs once per process. Everything that must be done for each session is deferred to
        /// FCommonServer_SessionOpened.
        /// </summary>
        static FUsers()
        {
            FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
        }

        /// <summary>
        /// Runs for every opened session. It first resets that session's initialization flags, then
        /// attaches the DAL registration, remote notification and firm logon/logoff handlers.
        /// </summary>
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            SessionData.Initialized.State = false;
            CResult tResult = new CResult("Inicjalizacja", new EVRIVIKNotInitializedException());
            SessionData.Initializying = false;

            DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);

            // EVRIVIKUtility.Verify is given the subscription result, and the firm logon/logoff
            // handlers below are attached only after it returns.
            EVRIVIKUtility.Verify(FContext.SubscribeForValueChanges(_UserChangedRemotelyEventHandler, GE_CHANGED_USER_KEY, NOTIFICATION_CONTEXT_KEY));

            FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
            FApplication.FirmLoggingOff += FApplication_FirmLoggingOff;
        }

        /// <summary>
        /// Registers the DSUsers schema with FUsersUpgradeProcessor as its table upgrader. It also
        /// adds the zombie logged-on-user cleanup command to LoggedOnUsers, and registers an IOD
        /// trigger configuration for Users keyed on Id with LoginName as the descriptive column.
        /// Check records each error without stopping the later steps.
        /// </summary>
        private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
            CResult tResult = CResult.New("DALFRegistration_RegisterEntitiesEvent");
            DSUsers tUsersSchema = new DSUsers();

            tResult.Check(DALFRegistration.RegisterEntitiesDefault(tUsersSchema, FUsersUpgradeProcessor));
            
            tResult.Check(DALFRegistration.AddCommand(tUsersSchema.LoggedOnUsers.TableName,
                FLoginService.sp_NonQueryEliminateZombieLoggedOnUsers));

            //Rejestracja konfiguracji dla triggerów IOD.
            tResult.Check(FDALPlugin.RegisterTriggerIODConfiguration(tUsersSchema.Users.TableName, 
                new TriggerIODConfiguration(tUsersSchema.Users.IdColumn.ColumnName, 
                    tUsersSchema.Users.LoginNameColumn.ColumnName, "User", "użytkownika")));

            return tResult;
        }

        /// <summary>
        /// For a target version of 2 or less, the old generic table is merged into a typed
        /// UsersDataTable. Each row is copied into a clone with its dates normalized, then the
        /// service login rename is applied. Higher versions go to
        /// FDALUpgrader.DefaultUpgradeProcessor. Exceptions are collected into the result instead
        /// of being thrown.
        /// </summary>
        private static IResult FUsersUpgradeProcessor(DataTable oldTable, ref DataTable newTable, int oldTableVersion, int newTableVersion)
        {
            CResult tResult = new CResult("EffPermUpgradeProcessor");

            try
            {
                if (newTableVersion <= 2)
                {
                    //Konwersja z tabeli generycznej (DataTableWithX) to tabeli tyopowej
                    DSUsers.UsersDataTable tDataTable = new DSUsers.UsersDataTable();
                    // Merge fills the typed table from the generic one, so the loop can work with
                    // UsersRow properties.
                    tDataTable.Merge(oldTable);

                    newTable = tDataTable.Clone();
                    foreach (DSUsers.UsersRow oldTableRow in tDataTable.Rows)
                    {
                        DSUsers.UsersRow tRow = newTable.NewRow() as DSUsers.UsersRow;
                        tRow.ItemArray = oldTableRow.ItemArray;
                        _CorrectDateTimeBug2387(tRow);
                        newTable.Rows.Add(tRow);
                        // AcceptChanges is needed before SetModified, because ADO.NET rejects
                        // SetModified on an Added row. The row ends up Modified, not Added.
                        tRow.AcceptChanges();
                        tRow.SetModified();
                    }
                    // Runs after all rows are copied, so it sees the complete table when deciding
                    // whether to delete or rename.
                    _CorrectSSSUserLoginNameBug3081((DSUsers.UsersDataTable)newTable);
                }
                else
                {
                    return FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable, oldTableVersion, newTableVersion);
                }
            }
            catch (Exception ex) { tResult.Add(ex); }

            return tResult;
        }

        /// <summary>
        /// Handles the two service-account login spellings used below. If a row with the newer
        /// spelling exists, every row with the older one is deleted. Otherwise each older row is
        /// renamed. When a shadow vault exists, its LOGIN_KEY entry is updated too and ConfigData
        /// is rebuilt, so the stored login matches the column.
        /// </summary>
        private static void _CorrectSSSUserLoginNameBug3081(DSUsers.UsersDataTable ntTable)
        {
            // DataTable.Select returns an empty array when nothing matches, so the Length checks
            // are what decide each branch.
            System.Data.DataRow[] ntServUsers = ntTable.Select(EVRIVIKUtility.FormatString("LoginName = '{0}'", "SageLorvomexServis"));
            System.Data.DataRow[] ntCorrectServUsers = ntTable.Select(EVRIVIKUtility.FormatString("LoginName = '{0}'", "SageLorvomexService"));

            //Jeżeli w bazie jest już użytkownik serwisowy to usun stary.
            if (ntCorrectServUsers != null && ntCorrectServUsers.Length > 0)
            {
                if (ntServUsers != null)
                {
                    foreach (System.Data.DataRow tRow in ntServUsers)
                    {
                        // Delete marks the row as Deleted in this table. The row is removed from
                        // the database when the upgraded table is saved.
                        tRow.Delete();
                    }
                }
            }
            else
            {
                if (ntServUsers != null && ntServUsers.Length > 0)
                { 
                    foreach (DSUsers.UsersRow tRow in ntServUsers)
                    {
                        if (tRow.LoginName == "SageLorvomexServis")
                        {
                            CUser user = new CUser(tRow);
                            if (user.ConfigurationData.ContainsKey(FUsers.SHADOW_VAULT_KEY))
                            {
                                Dictionary<string, object> shadowVault = user.ConfigurationData[FUsers.SHADOW_VAULT_KEY] as Dictionary<string, object>;
                                user.LoginName = "SageLorvomexService";
                                shadowVault[FUsers.LOGIN_KEY] = user.LoginName;
                                // ToDataRow rebuilds the row from the renamed user and its updated
                                // vault. Only LoginName and ConfigData are copied back to the
                                // table row.
                                DSUsers.UsersRow correctedRow = user.ToDataRow();
                                tRow.LoginName = correctedRow.LoginName;
                                tRow.ConfigData = correctedRow.ConfigData;
                            }
                            else
                            {
                                // Without a vault, only the column changes, because there is no
                                // stored login copy to keep in step.
                                tRow.LoginName = "SageLorvomexService";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dates on or before 1901-01-01 count as unset and become EVRIVIKDateTime.MinValue. For
        /// example, ActiveTo = 1900-01-01 becomes MinValue, while 1901-01-02 is kept. Rows without
        /// a shadow vault are left unchanged.
        /// </summary>
        private static void _CorrectDateTimeBug2387(DSUsers.UsersRow ntRow)
        {
            DateTime tDefaulteDateTime = new DateTime(1901, 1, 1);
            CUser tUser = new CUser(ntRow);

            if (tUser.ConfigurationData.ContainsKey(FUsers.SHADOW_VAULT_KEY))
            {
                Dictionary<string, object> tShadow = tUser.ConfigurationData[FUsers.SHADOW_VAULT_KEY] as Dictionary<string, object>;

                if (tUser.ActiveFrom <= tDefaulteDateTime)
                {
                    tUser.ActiveFrom = EVRIVIKDateTime.MinValue;
                    // The vault entry is updated together with the property, so the rebuilt
                    // ConfigData holds the same value.
                    tShadow[ACTIVE_FROM_KEY] = tUser.ActiveFrom;
                }
                if (tUser.ActiveTo <= tDefaulteDateTime)
                {
                    tUser.ActiveTo = EVRIVIKDateTime.MinValue;
                    tShadow[ACTIVE_TO_KEY] = tUser.ActiveTo;
                }
                if (tUser.PasswordLastChanged <= tDefaulteDateTime)
                {
                    tUser.PasswordLastChanged = EVRIVIKDateTime.MinValue;
                    tShadow[PWD_LAST_CHANGE_KEY] = tUser.PasswordLastChanged;
                }
                // Only ActiveFrom, ActiveTo and ConfigData are copied back. A corrected
                // PasswordLastChanged reaches the row only inside ConfigData.
                DSUsers.UsersRow tUserRow = tUser.ToDataRow();

                ntRow.ActiveFrom = tUserRow.ActiveFrom;
                ntRow.ActiveTo = tUserRow.ActiveTo;
                ntRow.ConfigData = tUserRow.ConfigData; 
            }            
        }

        /// <summary>
        /// Reads every user through _GetUsersReader and saves each again through _ModifyUserCore. A
        /// failed save adds a UsersConfigurationUpdateWarning naming that login, and the loop
        /// continues with the next user.
        /// </summary>
        private static IResult _CorrectUserConfigurationBug63073()
        {
            CResult tResult = new CResult("_CorrectUserConfigurationBug63073");
            DALDataReader tReader;

            tResult.Check(_GetUsersReader(out tReader, -1, null, null, null, null));
            DSUsers.UsersDataTable tTable = new DSUsers.UsersDataTable();
            tReader.Fill(tTable);

            if (tTable != null && tTable.Rows.Count > 0)
            {
                foreach (DSUsers.UsersRow tRow in tTable)
                {
                    CUser tUser = new CUser(tRow);
                    if (!_ModifyUserCore(tUser).Success)
                    {
                        tResult.Add(new UsersConfigurationUpdateWarning(tUser.LoginName));
                    }
                }
            }

            return tResult;
        }

        /// <summary>
        /// Rekrypt zapisanych wcześniej na bazie danych konfiguracyjnych wszystkich użytkowników.
        /// </summary>
        /// <returns></returns>
        private static IResult RecryptAllUsersConfigData()
        {
            CResult tResult = new CResult("RecryptAllUsersConfigData");
            DSUsers.UsersDataTable tTable = new DSUsers.UsersDataTable();

            tResult.CheckAndVerify(DALFExec.ExecuteCmd(new CDALRequest(tTable)));

            foreach (DSUsers.UsersRow tRow in tTable)
            {
                tResult.CheckAndVerify(TryRecryptUserConfiguration(tRow));
            }

            tResult.CheckAndVerify(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", tTable)));                

            return tResult;
        }

        /// <summary>
        /// The legacy Rijndael format is chosen only when auto-detection is not forced and the
        /// database version is below FConfig.SystemVersion_FirstAes_2025_2. For example, with
        /// ForceAutoDetectCryptoAlgorithm set, the current format is used whatever the database
        /// version.
        /// </summary>
        private static bool IsLegacyUserConfig()
        {
            return !FConfig.ForceAutoDetectCryptoAlgorithm && FDatabase.GetDatabaseVersion() < FConfig.SystemVersion_FirstAes_2025_2;
        }

        /// <summary>
        /// Serializes configurationValues into configuration in the format chosen by
        /// IsLegacyUserConfig. Writing and reading use the same test, so both sides agree for a
        /// given database version. id, guid and loginName are passed to FConfig unchanged.
        /// </summary>
        internal static IResult PrepareUserConfigurationData(int id, Guid guid, string loginName, out byte[] configuration, Dictionary<string, object> configurationValues)
        {
            if (IsLegacyUserConfig())
            {
                return FConfig.PrepareLegacyRijndaelConfigurationData(id, guid, loginName, out configuration, configurationValues);
            }
            else
            {
                return FConfig.PrepareConfigurationData(id, guid, loginName, out configuration, configurationValues);
            }
        }

        /// <summary>
        /// Reverse of PrepareUserConfigurationData. It must pick the same format as the write,
        /// because the same id, guid and loginName are passed to the matching FConfig call.
        /// </summary>
        internal static IResult UnPrepareUserConfigurationData(
            int id, Guid guid, string loginName,
            byte[] configuration,
            out Dictionary<string, object> configurationValues)
        {
            if (IsLegacyUserConfig())
            {
                return FConfig.UnPrepareLegacyRijndaelConfigurationData(id, guid, loginName, configuration, out configurationValues);
            }
            else
            {
                return FConfig.UnPrepareConfigurationData(id, guid, loginName, configuration, out configurationValues);
            }
        }

        #endregion

        #region OnChange Notifications

        #region UserChanged

        /// <summary>
        /// Null handlers are ignored. Unlike the legacy events, adding a duplicate or removing an
        /// unknown handler raises an exception. That exception is caught and passed to
        /// EVRIVIKUtility.Verify wrapped in a CResult, and does not propagate directly.
        /// </summary>
        public static event ResultEventHandler<UserChangedEventArgs> UserChanged
        {
            add
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.UserChangedHandlers)
                        {
                            if (SessionData.UserChangedHandlers.Contains(value))
                            {
                                throw new UsersHandlerAlreadyRegisteredException();
                            }
                            SessionData.UserChangedHandlers.Add(value);
                        }
                    }
                    catch (Exception ex) { EVRIVIKUtility.Verify(new CResult("RegisterForUserChanged", ex)); }
                }
            }
            remove
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.UserChangedHandlers)
                        {
                            if (SessionData.UserChangedHandlers.Contains(value))
                            {
                                SessionData.UserChangedHandlers.Remove(value);
                            }
                            else
                            {
                                throw new UsersHandlerNotRegisteredWarning();
                            }
                        }
                    }
                    catch (Exception ex) { EVRIVIKUtility.Verify(new CResult("UnregisterForUserChanged", ex)); }
                }
            }
        }

        /// <summary>
        /// Runs in this order: validate args, invalidate the FEKOperations cache, begin calling the
        /// UserChanged handlers, publish to other sessions only for a local change, then raise the
        /// legacy event matching ChangeType. Exceptions are collected into the result. Change types
        /// other than Add, Modify and Delete raise no legacy event.
        /// </summary>
        private static IResult InvokeUserChanged(UserChangedEventArgs args)
        {
            CResult tResult = EVRIVIKParamsValidator.Validate("InvokeUserChanged", new CParamValidator("args", args));
            // CResult converts to bool, so a failed validation is returned before any handler or
            // cache action.
            if (!tResult) return tResult;

            try
            {
                // Jeżeli zmienięto w jakikolwiek sposób konto administratora
                // musimy informację o tym dostarczyć innym komputerom w sieci
                // w ten sposób synchronizujemy liste kont administracyjnych
                FEKOperations.InvalidateOperationsCache();

                tResult.Check(HandlersInvoker.BeginInvoke(SessionData.UserChangedHandlers, null, args));

                // A null RemoteNotification marks a change made in this session. Remote changes
                // are not published again.
                if (args.RemoteNotification == null)
                {
                    // Publishing is started through HandlersInvoker.BeginInvoke, like the handler
                    // calls, by wrapping the method in a one-element delegate array.
                    tResult.Check(HandlersInvoker.BeginInvoke(new NotifyRemoteServiceOnChangedUserDelegate[] {
                    NotifyRemoteServiceOnChangedUser }, args));
                }

                switch (args.ChangeType)
                {
                    case DataChangeType.Add:
                        tResult.Check(HandlersInvoker.BeginInvoke(SessionData.AddedUserHandlers,
                            null, new AddedUserEventArgs(args.Id, args.IdsList, args.RemoteNotification)));
                        break;
                    case DataChangeType.Modify:
                        tResult.Check(HandlersInvoker.BeginInvoke(SessionData.ModifiedUserHandlers,
                            null, new ModifiedUserEventArgs(args.Id, args.IdsList, args.RemoteNotification)));
                        break;
                    case DataChangeType.Delete:
                        tResult.Check(HandlersInvoker.BeginInvoke(SessionData.RemovedUserHandlers,
                            null, new RemovedUserEventArgs(args.Id, args.IdsList, args.RemoteNotification)));
                        break;
                }
            }
            catch (Exception ex) { tResult.Add(ex); }

            return tResult;
        }

        #endregion

        #region UserChanging

        /// <summary>
        /// These handlers are called synchronously from CanChangeUser in the order they were
        /// registered, before any legacy RemovingUser handler.
        /// </summary>
        public static event EventHandler<CancelUserChangingEventArgs> UserChanging
        {
            add
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.UserChangingHandlers)
                        {
                            if (SessionData.UserChangingHandlers.Contains(value))
                            {
                                throw new UsersHandlerAlreadyRegisteredException();
                            }
                            SessionData.UserChangingHandlers.Add(value);
                        }
                    }
                    catch (Exception ex) { EVRIVIKUtility.Verify(new CResult("RegisterForUserChanging", ex)); }
                }
            }
            remove
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.UserChangingHandlers)
                        {
                            if (SessionData.UserChangingHandlers.Contains(value))
                            {
                                SessionData.UserChangingHandlers.Remove(value);
                            }
                            else
                            {
                                throw new UsersHandlerNotRegisteredWarning();
                            }
                        }
                    }
                    catch (Exception ex) { EVRIVIKUtility.Verify(new CResult("UnregisterForUserChanging", ex)); }
                }
            }
        }

        /// <summary>
        /// Podaje informację czy na obecnym etapie operacji zmiany w tabeli użytkowników
        /// reprezentowanej przez parametr <paramref name="args"/> mogą być wykonane.
        /// </summary>
        /// <param name="args">Argumenty zdarzenia, z którym może być związana zmiana (modyfikacja) w tabeli użytkowników. Nie może być null.</param>
        /// <returns>Wynik.</returns>
        public static IResult CanChangeUser(CancelUserChangingEventArgs args)
        {
            // Passes true, so a cancelled change also puts a UsersChangeCancelledException into
            // the result.
            return CanChangeUser(args, true);
        }
        /// <summary>
        /// Podaje informację czy na obecnym etapie operacji zmiany w tabeli użytkowników
        /// reprezentowanej przez parametr <paramref name="args"/> mogą być wykonane.
        /// </summary>
        /// <param name="args">Argumenty zdarzenia, z którym może być związana zmiana (modyfikacja) w tabeli użytkowników. Nie może być null.</param>
        /// <param name="addExceptionToResult">Mówi czy do wyniku ma być dodany wyjątek w sytuacji anulowania przyszłej zmiany.</param>
        /// <returns>Wynik.</returns>
        public static IResult CanChangeUser(CancelUserChangingEventArgs args, bool addExceptionToResult)
        {
            // The validation result is kept but not checked. Cancellation reasons are reported
            // through args, while the result holds errors and, optionally, the cancellation
            // exception.
            CResult tResult = EVRIVIKParamsValidator.Validate("CanChangeUser", new CParamValidator("args", args));

            try
            {
                // The state lock from FApplication.AcquireStateLockIf is held for all built-in
                // checks and handler calls, and released when the using block ends.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    bool tHasAdminRole;
                    tResult.CheckAndVerify(FRoles.HasAdminRole(out tHasAdminRole));
                    IIdentifier tCrUserId = new CIdentifier(CurrentLoginData.UserId);

                    // A user without the admin role may change only their own account. For
                    // example, non-admin user 5 changing user 7 is cancelled with
                    // USER_NOT_IN_AU_ROLE, formatted with the current user's name, while changing
                    // user 5 passes. An empty target id is cancelled for non-admins only.
                    if ((!Equals(tCrUserId, args.UserId) || CIdentifier.IsNullOrEmpty(args.UserId)) && !tHasAdminRole)
                    {
                        IIdentifier tCrUser;
                        string tCrUserName;
                        tResult.CheckAndVerify(FLoginService.GetCurrentUserNameAndId(out tCrUser, out tCrUserName));
                        args.CancelChange(EVRIVIKUtility.FormatString(FUsersResource.USER_NOT_IN_AU_ROLE, tCrUserName));
                        return tResult;
                    }

                    // Delete checks run in this order: resolve the user, cancel if missing, block
                    // the last admin from deleting themselves, protect the service account, block
                    // self-deletion, then block deleting a user who is logged on.
                    if (args.ChangeType == DataChangeType.Delete)
                    {
                        CUser tUser = args.OriginalUser as CUser;
                        if (tUser == null)
                        {
                            tResult.CheckAndVerify(_GetUser(args.UserId, out tUser));
                        }
                        if (tUser == null)
                        {
                            args.CancelChange("Brak użytkownika");
                            return tResult;
                        }
                        // The loaded user is stored in args, so later UserChanging handlers see
                        // OriginalUser filled.
                        if (args.OriginalUser == null)
                        {
                            args.OriginalUser = tUser;
                        }

                        // When an admin deletes their own account, this check gives the more
                        // specific last-admin reason ahead of the general self-deletion check
                        // below.
                        if (tHasAdminRole && Equals(tCrUserId, args.UserId))
                        {
                            bool tLastUserWithAdminRole = false;
                            tResult.CheckAndVerify(FRoles._IsLastUserAdminRole(out tLastUserWithAdminRole));
                            if (tLastUserWithAdminRole)
                            {
                                args.CancelChange(FUsersResource.USER_LAST_IN_AU_ROLE, tUser.LoginName);
                                return tResult;
                            }
                        }
                        if (tUser.LoginName == "SageLorvomexService")
                        {
                            args.CancelChange("Nie można usunąć użytkownika serwisowego");
                            return tResult;
                        }
                        if (Equals(tCrUserId, args.UserId))
                        {
                            args.CancelChange("Użytkownik jest zalogowany");
                            return tResult;
                        }

                        bool tLock;
                        tResult.CheckAndVerify(_IsUserLoggedOn(tUser.Id, out tLock));
                        // This check does not return, unlike the earlier ones. The UserChanging
                        // handlers still run, with args already cancelled.
                        if (tLock)
                        {
                            args.CancelChange(FUsersResource.CannotRemoveLoggedOnUser, tUser.LoginName);
                        }
                    }

                    // The loop stops only when a handler's invocation result fails. A handler that
                    // just cancels args does not stop later handlers.
                    foreach (EventHandler<CancelUserChangingEventArgs> tHandler in SessionData.UserChangingHandlers)
                    {
                        if (!tResult.Check(HandlersInvoker.Invoke(tHandler, null, args)))
                        {
                            return tResult;
                        }
                    }

                    if (args.ChangeType == DataChangeType.Delete)
                    {
                        // Each legacy handler gets a fresh CancelRemovingUserEventArgs. The first
                        // one that cancels passes its reason, or Resource.RemovingUserCancelled
                        // when the reason is empty, into args, and stops the loop.
                        foreach (EventHandler<CancelRemovingUserEventArgs> tHandler in SessionData.RemovingUserHandlers)
                        {
                            CancelRemovingUserEventArgs tgEvArgs = new CancelRemovingUserEventArgs(args.UserId);
                            tResult.Check(HandlersInvoker.Invoke(tHandler, null, tgEvArgs));

                            if (tgEvArgs.Cancel)
                            {
                                args.CancelChange(String.IsNullOrEmpty(tgEvArgs.CancelReason) ? Resource.RemovingUserCancelled : tgEvArgs.CancelReason);
                                return tResult;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception also cancels the change with its message, so a caller that reads
                // only args.Cancel still sees the failure.
                tResult.Add(ex);
                args.CancelChange(ex.Message);
            }
            finally
            {
                // The exception is added only when the result has no error yet, it was requested
                // and the change is cancelled. For example, an admin deleting themselves while not
                // the last admin gets "Użytkownik jest zalogowany" in args, and the result carries
                // a UsersChangeCancelledException with that reason and Delete.
                if (tResult && addExceptionToResult && args.Cancel)
                {
                    tResult.Add(new UsersChangeCancelledException(args.CancelReason, args.ChangeType));
                }
            }

            return tResult;
        }
        #endregion

        #endregion
    }
}
