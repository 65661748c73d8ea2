/*
 * Keeps per-session permission state for the current user and reacts to the session, firm and user
 * login lifecycle. The static constructor hooks session open and close. Each opened session then
 * subscribes to firm and user login events, entity registration and a shared-context notification
 * key. Initialize and Deinitialize switch per-session flags and clear a cached permissions
 * dictionary, which is also cleared when the current user's permissions change. Changed
 * effective-permission rows are split per user and per role, passed to both change events and,
 * when local, published to other sessions.
 */
namespace Lorvomex.Common.Users {
  #region using <Directives>
  using System;
  using System.Collections.Generic;
  using System.Data;

  using Lorvomex.Common.Defs;
  using Lorvomex.Common.Application;
  using Lorvomex.Common.DAL;
  using Lorvomex.Common.StructTree;
  using Lorvomex.Common.StructTree.Struct;
  using Lorvomex.Common.Criteria;
  #endregion using </Directives>

  public static partial class FPermissions {
    #region Public Declarations
    /// <summary>
    /// Marked obsolete; the attribute message asks callers to pass a string of the form
    /// ObjectName.ActionName instead of this identifier.
    /// </summary>
    [Obsolete("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji"), ObsoleteFrom("15.0.508.0")]
    public const string TRACE_ID = "permissions";

    /// <summary>
    /// Event Session Context z informacja o dacie ostatniej zmiany uprawnien
    /// </summary>
    public const string CTX_PermissionsChanged = "CTX_PermissionsChanged";

    private const string CONDITION_COUNT_KEY = "{F28AFFCC-6AD7-43fe-B96C-AA8F91E5FE63}";

    /// <summary>
    /// Identyfikator rodzaju elementow: Prawa do Modulow
    /// </summary>
    public static readonly Guid PERMISSIONS_TO_MODULES_ELEMENTKIND_GUID = new Guid("{282CF5EA-B0EB-4f35-97C1-D21A7425C5C0}");

    /// <summary>
    /// Identyfikator rodzaju elementow: Prawa do Obiegow Dokumentow
    /// </summary>
    public static readonly Guid PERMISSIONS_TO_HMF_DOCUMENT_TYPE_ELEMENTKIND_GUID = new Guid("866EFE36-AF22-480E-98A8-292442ED0745");
    #endregion Public Declarations

    /// <summary>
    /// Notyfikator i klucz dla GEvent -> zmiana uprawnien uzytkownika
    /// </summary>
    private const string GE_PERMISSIONS_CHANGED_KEY = "GlobalEvent_FPermissions.PermsChanged_{04698427-A203-41a6-BCE6-C2351F8A9935}";

    #region Private Declarations

    /// <summary>
    /// Cast to PermissionScopeOption to open the PermissionScope in _GrantRightToModuleToUser.
    /// </summary>
    private const int PERMISSION_INTERNAL = 0x0AFE0AFE;

    private static readonly Guid pdmAdministration = new Guid("{44041145-F5CC-4891-A7B9-AEBD632F944A}");
    private static readonly Guid pdmReplication = new Guid("{A34D7893-3F37-4968-B1D4-AA4C1A7C31C3}");
    private static readonly Guid pdmExIm = new Guid("{1301E72F-B06A-4844-9DC2-8D445DF4882B}");

    #region Session Data
    /// <summary>
    /// Lazily creates one CSessionData per current session, stored under the class name. Every
    /// static member here therefore reads and writes the calling session's state, not process-wide
    /// state. The first access in a session creates and stores the instance, and later accesses
    /// return that same instance.
    /// </summary>
    private static CSessionData SessionData {
      get {
        string ItemName = typeof(FPermissions).Name;
        var result = Common.Defs.FCommonServer.CurrentSession.GetData<CSessionData>(ItemName);
        if (result == null) {
          result = new CSessionData();
          Common.Defs.FCommonServer.CurrentSession[ItemName] = result;
        }
        return result;
      }
    }
    #endregion Session Data

    #endregion Private Declarations

    /// <summary>
    /// Runs once, when the type is first used. Only the session open and close handlers are
    /// attached here; every other subscription is made in FCommonServer_SessionOpened.
    /// </summary>
    static FPermissions() {
      FCommonServer.SessionOpened += FCommonServer_SessionOpened;
      FCommonServer.SessionClosing += FCommonServer_SessionClosing;
    }

    /// <summary>
    /// Empty on purpose: calling it is enough to make the runtime run the static constructor, so
    /// the session handlers get attached.
    /// </summary>
    public static void StaticConstruct() {
    }

    /// <summary>
    /// Runs on each session open and wires firm logon/logoff, user logon/logoff and entity
    /// registration to the handlers below.
    /// </summary>
    private static void FCommonServer_SessionOpened(object sender, SessionArgs e) {
      FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
      FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
      FApplication.FirmLoggingOff += FApplication_FirmLoggingOff;
      FLoginService.UserLoggingOn += FLoginService_UserLoggingOn;
      FLoginService.UserLoggedOn += FApplication_UserLoggedOn;
      FLoginService.UserLoggedOff += FApplication_UserLoggedOff;

      DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;

      // The key and context name must match those written by
      // NotifyRemoteServiceOnUserPermsChanged; otherwise changes published by other sessions never
      // reach _permissionsChangedRemotelyEventHandler.
      EVRIVIKUtility.Verify(FContext.SubscribeForValueChanges(new ContextChangedEvHandler(_permissionsChangedRemotelyEventHandler), GE_PERMISSIONS_CHANGED_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
    }

    private static void FCommonServer_SessionClosing(object sender, SessionArgs e) {
      // Unsubscribes within a scope of the closing session, identified by e.SessionId.
      using (new SessionScope(e.SessionId)) {
        DALFRegistration.RegisterEntitiesEvent -= DALFRegistration_RegisterEntitiesEvent;
        FLoginService.UserLoggingOn -= FLoginService_UserLoggingOn;
        FApplication.FirmLoggingOff -= FApplication_FirmLoggingOff;
        FApplication.FirmLoggedOff -= FApplication_FirmLoggedOff;
        FApplication.FirmLoggedOn -= FApplication_FirmLoggedOn;
      }
    }

    /// <summary>
    /// Registers the three permission data sets with the DAL. Only the effective-permissions set
    /// gets EffPermUpgradeProcessor as its custom upgrade step. Each registration's result is
    /// checked into the one returned result.
    /// </summary>
    private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e) {
      CResult result = new CResult(Lorvomex.Common.Users.Resource.RegisteringEntities);

      DSEffPermissions dSEffPermissions = new DSEffPermissions();
      DSDefPermissions dSDefPermissions = new DSDefPermissions();
      DSPermissions dSPermissions = new DSPermissions();

      result.Check(DALFRegistration.RegisterEntitiesDefault(dSEffPermissions, EffPermUpgradeProcessor));
      result.Check(DALFRegistration.RegisterEntitiesDefault(dSDefPermissions));
      result.Check(DALFRegistration.RegisterEntitiesDefault(dSPermissions));

      return result;
    }

    /// <summary>
    /// Exceptions from Initialize are captured into the result rather than thrown to the firm-logon
    /// caller.
    /// </summary>
    private static IResult FApplication_FirmLoggedOn(Object sender, EventArgs args) {
      CResult result = new CResult("Uprawnienia: Przetwarzanie logowania do firmy");
      try {
        result.Check(FPermissions.Initialize());
      } catch (Exception ex) {
        result.Add(ex);
      }
      return result;
    }

    private static IResult FApplication_FirmLoggingOff(Object sender, EventArgs args) {
      return new CResult("Uprawnienia: Przetwarzanie wylogowywania z firmy");
    }

    /// <summary>
    /// Firm logoff undoes the per-session initialization done at firm logon.
    /// </summary>
    private static IResult FApplication_FirmLoggedOff(Object sender, EventArgs args) {
      return FPermissions.Deinitialize();
    }

    /// <summary>
    /// Clears the cached permissions so nothing from a previous user is reused. It locks on the
    /// same session-data object used by every other path that clears the cache.
    /// </summary>
    private static IResult FApplication_UserLoggedOn(Object sender, EventArgs e) {
      CResult result = new CResult("FApplication_UserLoggedOff");
      try {
        lock (SessionData) {
          SessionData.permissionsDict.Clear();
        }
      } catch (Exception ex) {
        result.Add(ex);
      }
      return result;
    }

    private static IResult FApplication_UserLoggedOff(Object sender, EventArgs e) {
      CResult result = new CResult("FApplication_UserLoggedOff");
      try {
        lock (SessionData) {
          SessionData.permissionsDict.Clear();
        }
      } catch (Exception ex) {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Decides whether the authenticating user may log on. It initializes permissions first, then
    /// loads the user. It returns early with an exception in the result if the user is missing,
    /// disabled, outside its active dates, or lacks the module right. The catch turns any thrown
    /// error into a result entry.
    /// </summary>
    private static IResult FLoginService_UserLoggingOn(Object sender, EventArgs args) {
      CResult result = new CResult(FPermissionsResources.ProcessingUserLoggingOn);

      try {
        result.Check(FPermissions.Initialize());

        var authUserId = FLoginService.AuthenticatingUser.Id;
        var loginName = FLoginService.AuthenticatingUser.LoginName;

        IUser authUser;

        result.CheckAndVerify(FUsers.GetUser(authUserId, out authUser));
        // A lookup that yields no user is reported with both an exception and an info message, and
        // the rest of the checks are skipped.
        if (authUser == null) {
          result.Add(new UsersGeneralException(FPermissionsResources.EX_USER_OBJ_NOT_FOUND));
          result.AddInfoIfNotExistInCurrent(FPermissionsResources.EX_USER_OBJ_NOT_FOUND);
          return result;
        }

        // The case-insensitive compare exempts one fixed internal login from the disabled and date
        // checks. Example: a user whose ActiveTo is yesterday is refused, unless its login equals
        // that name.
        if (string.Compare(authUser.LoginName, "SageLorvomexService", true) != 0) {
          // Uzytkownik wewnetrzny nie podlega walidacji znacznikow czasowych
          if (authUser.Disabled || (authUser.ActiveFrom > DateTime.Today) || (authUser.ActiveTo < DateTime.Today)) {
            result.Add(new UsersNotLoggedInBlockedException(loginName));
            return result;
          }
        }

        Boolean isAllowed;
        var moduleRight = FApplication.ModuleRight;

        // With no module right configured, entry needs the admin role. A service application
        // logging on a user of the listed service user type is let in directly.
        if (CIdentifier.IsNullOrEmpty(moduleRight)) {
          if (Common.Defs.ApplicationInfo.Info.IsService && string.Equals(authUser.UserType, "SageServices")) {
            isAllowed = true;
          } else {
            result.CheckAndVerify(FRoles.HasAdminRole(authUserId, out isAllowed));
          }

          if (isAllowed == false) {
            result.Add(new UsersNotLoggedInNoRightsToModuleException(loginName));
            result.Add(new UserHasNoRightsToModuleException(loginName, moduleRight));
            result.AddInfoIfNotExistInCurrent(FPermissionsResources.AdminRoleRequiredToLogToModule);
            return result;
          }
        } else {
          // w trakcie logowania uprawnienia są uzywane do określenia czy dany uzytkownik moze wejsc do danego modulu
          // nie moga miec wyłącznie obsługi modułu jako warunkow trwania sesji - blokuje to użytkownika w 
          // sytuacji serwisowej (FCommonServer.IsUpgrading/IsCalculatingStatistics/IsOutOfService)
          using (new SkipOnlineConditionsScope()) {
            // isAllowed from VerifyAccess decides entry, unless administration mode replaces it
            // below.
            result.AddAndVerify(FOPermissions.VerifyAccess(authUserId, out isAllowed, moduleRight));
          }

          // mechanizm FApplication.TryAllowAdministrationMode()
          if (AllowRunAdministrationMode.IsActive) {
            // In administration mode the admin-role answer overwrites the VerifyAccess answer. A
            // user with the module right but no admin role is then refused.
            result.CheckAndVerify(FRoles.HasAdminRole(authUserId, out isAllowed));
          }

          if (isAllowed == false) {
            // Both exception types are added, so callers get a not-logged-in error and also the
            // name of the denied module.
            result.Add(new UsersNotLoggedInNoRightsToModuleException(loginName));
            result.Add(new UserHasNoRightsToModuleException(loginName, moduleRight));
            result.AddInfoIfNotExistInCurrent(FPermissionsResources.EX_NO_RIGHTS_TO_MODULE, loginName);
            return result;
          }
        }

      } catch (Exception ex) {
        result.Add(ex);
      }

      return result;
    }

    /// <summary>
    /// grants use right to module from operation customized for conversion
    /// </summary>
    private static void _GrantRightToModuleToUser(IIdentifier userId) {
      // With no conversion right configured there is nothing to grant.
      if (CIdentifier.IsNullOrEmpty(FApplication.ConversionRight)) {
        return;
      }

      // The operation lookup, the set lookup and the write all run inside this scope. Any failing
      // step throws from CResult.Verify.
      using (new PermissionScope((PermissionScopeOption)PERMISSION_INTERNAL)) {
        IOperation operation;
        CResult.Verify(FEKOperations.GetOperation(FApplication.ModuleRight, out operation));

        IIdentifier essetId;
        CResult.Verify(Common.Essets.FEssets.GetSetFromOperation(operation.Id, out essetId));

        // Builds a one-row effective-permission table for the user, holding the set of the
        // operation named by ModuleRight, that operation, AUId -1 and no role. The row is then
        // written through _SetEffectivePermissions.
        var permsT = new DSEffPermissions.EffPermDataTable();
        var permR = permsT.NewEffPermRow();
        permR.UserId = userId.IntId;
        permR.SetId = essetId.IntId;
        permR.OperId = operation.Id.IntId;
        permR.AUId = -1;
        permR.SetRoleIdNull();
        permsT.Rows.Add(permR);

        CResult.Verify(_SetEffectivePermissions(permsT));
      }
    }

    /// <summary>
    /// checks if user has permanent rights to conversion
    /// </summary>
    /// <param name="userId"></param>
    /// <returns></returns>
    private static Boolean _CheckUserRightToConversion(IIdentifier userId) {
      // Returns false when no conversion right is configured. Otherwise it returns the
      // VerifyAccess answer, and a failed check throws through Verify instead of returning false.
      if (!CIdentifier.IsNullOrEmpty(FApplication.ConversionRight)) {
        Boolean userRight;
        CResult.Verify(FOPermissions.VerifyAccess(userId, out userRight, FApplication.ConversionRight));
        return userRight;
      }
      return false;
    }

    #region IModule
    /// <summary>
    /// Returns the fresh result at once if the session is already initialized, or if an
    /// initialization is in progress. Monitor locks are re-entrant, so the Initializing flag is
    /// what stops nested calls on the same thread. On success it prepares element kinds, operations
    /// and the modules element kind, clears the cache, and subscribes _PermsChanged. A failure
    /// leaves Initialized false, so the next call tries again.
    /// </summary>
    public static IResult Initialize() {
      CResult result = CResult.New(FPermissionsResources.FPermissions_Initialize);

      lock (SessionData.Initialized) {
        if (SessionData.Initialized) {
          return result; // juz zainicjalizowane
        }
        if (SessionData.Initializing) {
          return result; // juz w trakcie inicjalizacji
        }

        try {
          SessionData.Initializing.State = true;

          // run initialization procedures...
          EVRIVIKUtility.Verify(FElementKind.Initialize());
          EVRIVIKUtility.Verify(FEKOperations.Initialize());
          EVRIVIKUtility.Verify(FPermissions.EnsurePermissionsToModulesElementKind());

          lock (SessionData) {
            SessionData.permissionsDict.Clear();
          }

          // Subscribed before Initialized is set, so once initialization succeeds, any change to
          // the current user's permissions clears the cache.
          PermissionsChanged += _PermsChanged;
          SessionData.Initialized.State = true;
        } catch (Exception ex) {
          result.Add(ex);
        } finally {
          // Reset in finally so that a failed attempt does not block later calls.
          SessionData.Initializing.State = false;
        }
      }
      return result;
    }
    /// <summary>
    /// Mirrors Initialize. It does nothing when not initialized or mid-transition. Otherwise it
    /// unsubscribes _PermsChanged, clears the cache and resets Initialized, with Initializing
    /// guarding the window in between.
    /// </summary>
    public static IResult Deinitialize() {
      CResult result = CResult.New(FPermissionsResources.FPermissions_Deinitialize);

      lock (SessionData.Initialized) {
        if (!SessionData.Initialized) {
          return result; // juz zdeinicjalizowane
        }
        if (SessionData.Initializing) {
          return result; // juz w trakcie
        }

        try {
          SessionData.Initializing.State = true;

          PermissionsChanged -= _PermsChanged;

          // clear fields
          lock (SessionData) {
            SessionData.permissionsDict.Clear();
          }

          SessionData.Initialized.State = false;
        } catch (Exception ex) {
          result.Add(ex);
        } finally {
          SessionData.Initializing.State = false;
        }
      }
      return result;
    }
    /// <summary>
    /// Creates the modules element kind without checking whether it exists.
    /// EnsurePermissionsToModulesElementKind is the path that checks first.
    /// </summary>
    public static IResult Install(IModuleInstallParams installParams) {
      CResult result = new CResult("Install");

      try {
        result.CheckAndVerify(_InstallPermissionsToModulesElementKind());
      } catch (Exception exception) {
        result.Add(exception);
      }

      return result;
    }
    /// <summary>
    /// Performs no upgrade work and returns a new result.
    /// </summary>
    public static IResult Upgrade(IModuleUpgradeParams upgradeParams) {
      CResult result = new CResult("Upgrade");

      return result;
    }
    #endregion IModule

    /// <summary>
    /// Builds the element kind with the fixed PERMISSIONS_TO_MODULES_ELEMENTKIND_GUID id and its
    /// owner, and saves it. It then calls SecureElementKind with one set name and an empty
    /// operation array.
    /// </summary>
    private static IResult _InstallPermissionsToModulesElementKind() {
      CResult result = new CResult("Instalacja prawa do modułów");

      IElementKind elementKind;

      result.Check(FElementKind.NewElementKind(out elementKind));
      elementKind.Shortcut = "PrawaDoModułów";
      elementKind.Name = "Prawa do modułów";
      elementKind.Id = new CIdentifier(PERMISSIONS_TO_MODULES_ELEMENTKIND_GUID);
      elementKind.Owner = "CMN";
      result.Check(FElementKind.SaveElementKind(elementKind));

      result.Check(SecureElementKind(elementKind.Id, "Wszystkie dane", "", new IOperation[] { }));

      return result;

    }

    /// <summary>
    /// Sprawdza czy rodzaj elementow: Prawa do Modulow istnieje i tworzy go, jezeli nie istnieje
    /// </summary>
    /// <returns></returns>
    public static IResult EnsurePermissionsToModulesElementKind() {
      CResult result = EVRIVIKParamsValidator.Validate("Sprawdzenie/tworzenie rodzaju elementów: Prawa Do Modułów");

      try {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          Boolean elementKindExists;
          // Failures throw from Verify and land in the catch, so they are returned in the result
          // instead of propagating.
          EVRIVIKUtility.Verify(FElementKind.ElementKindExists(new CIdentifier(PERMISSIONS_TO_MODULES_ELEMENTKIND_GUID), out elementKindExists));
          if (!elementKindExists) {
            EVRIVIKUtility.Verify(_InstallPermissionsToModulesElementKind());
          }
        }
      } catch (Exception exception) {
        result.Add(exception);
      }

      return result;

    }
    /// <summary>
    /// Procedura uaktualniania tablicy Eff[UserPerms]
    /// </summary>
    private static IResult EffPermUpgradeProcessor(DataTable oldTable, ref DataTable newTable, int oldTableVersion, int newTableVersion) {
      // Custom handling applies only to the effective-permissions table upgraded to version 1.
      // Rows are merged into the new table and marked Added. Rows with a user but no set get the
      // id of the set whose name ends with the matched text. Any other table or target version
      // takes the default upgrade. Example: with global set Id 4, row UserId 5, SetId null becomes
      // UserId 5, SetId 4; a row with null UserId keeps its null SetId.
      CResult result = new CResult("EffPermUpgradeProcessor");

      try {
        var EffPermTable = new DSEffPermissions.EffPermDataTable();

        if (oldTable.TableName == EffPermTable.TableName) {
          if (newTableVersion == 1) {
            DataTable setsTable = oldTable.DataSet.Tables["Sets"];
            // When the Sets table is absent, an empty array sends the code down the
            // default-upgrade path below. If several names match, the first returned row is used.
            DataRow[] globalSetRow = setsTable == null ? new DataRow[0] : setsTable.Select("Name like '%Wszystkie dane'");

            if (globalSetRow.Length == 0) {
              // moze sie zdarzyc np podczas antedatacji roku, gdy tabela Sets nie istnieje
              result.Add(new EVRIVIKWarning("Global set doesn't exist - default upgrade"));
              result.Add(FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable, oldTableVersion, newTableVersion));
              return result;
            }

            int globalSetId = (int)globalSetRow[0]["Id"];

            // MissingSchemaAction.Ignore drops old columns that the new schema lacks, instead of
            // adding them.
            newTable.Merge(oldTable, false, MissingSchemaAction.Ignore);

            foreach (DataRow row in newTable.Rows) {
              // SetAdded makes the DAL write every merged row as a new row.
              row.SetAdded();
              if (!row.IsNull(EffPermTable.UserIdColumn.ColumnName) && row.IsNull(EffPermTable.SetIdColumn.ColumnName)) {
                row[EffPermTable.SetIdColumn.ColumnName] = globalSetId;
              }
            }
          } else {
            // default upgrade
            return FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable, oldTableVersion, newTableVersion);
          }
        } else {
          // default upgrade
          return FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable, oldTableVersion, newTableVersion);
        }
      } catch (Exception ex) {
        result.Add(ex);
      }

      return result;
    }

    #region UsePerms

#pragma warning disable RCS1157 // Composite enum value contains undefined flag.
    #region event UserPermsChanged
    ///<summary>
    ///Event wywoływany po zmianie uprawnień bieżącego użytkownika.
    ///</summary>
    [Obsolete("Używaj event'u PermissionsChanged"), ObsoleteFrom("12.0.2.0")]
    public static event EventHandler<UserPermsChangedEventArgs> UserPermsChangedEvent {
      // Adds and removes for this obsolete event silently ignore duplicates and missing handlers,
      // unlike PermissionsChanged. The handler list lives in session data, so subscriptions are
      // per session.
      add {
        lock (SessionData.UserPermsChangedHandlers) {
          if (!SessionData.UserPermsChangedHandlers.Contains(value)) {
            SessionData.UserPermsChangedHandlers.Add(value);
          }
        }
      }
      remove {
        lock (SessionData.UserPermsChangedHandlers) {
          if (SessionData.UserPermsChangedHandlers.Contains(value)) {
            SessionData.UserPermsChangedHandlers.Remove(value);
          }
        }
      }
    }

    ///<summary>
    ///Event wywoływany po zmianie uprawnień bieżącego użytkownika.
    ///</summary>
    public static event ResultEventHandler<PermissionsChangedEventArgs> PermissionsChanged {
#pragma warning restore RCS1157 // Composite enum value contains undefined flag.
      // Handlers go into the per-session list that InvokePermissionsChanged calls. The list lock
      // serializes concurrent add and remove.
      add {
        if (value != null) {
          try {
            lock (SessionData.PermissionsChangedHandlers) {
              if (SessionData.PermissionsChangedHandlers.Contains(value)) {
                // A duplicate is wrapped into a result and handed to EVRIVIKUtility.Verify, so what
                // happens next depends on Verify. A null handler is ignored.
                throw new PermissionsHandlerAlreadyRegisteredException();
              }
              else {
                SessionData.PermissionsChangedHandlers.Add(value);
              }
            }
          } catch (Exception ex) {
            EVRIVIKUtility.Verify(new CResult("RegisterForPermissionsChanged", ex));
          }
        }
      }
      // Removing a handler that was never added raises a warning exception, which is passed to
      // Verify the same way.
      remove {
        if (value != null) {
          try {
            lock (SessionData.PermissionsChangedHandlers) {
              if (SessionData.PermissionsChangedHandlers.Contains(value)) {
                SessionData.PermissionsChangedHandlers.Remove(value);
              }
              else {
                throw new PermissionsHandlerNotRegisteredWarning();
              }
            }
          } catch (Exception ex) {
            EVRIVIKUtility.Verify(new CResult("UnregisterFromPermissionsChanged", ex));
          }
        }
      }
    }

    /// <summary>
    /// Splits a change table into per-user and per-role tables keyed by id. Rows with a user go to
    /// the users dictionary; rows with a role and no user go to the roles dictionary; rows with
    /// neither are dropped. In each copy an Added row stays Added, while any other row is accepted
    /// and then deleted. Example: (user 3 Added), (user 3 Modified), (user 7 Added) give {3:
    /// [Added, Deleted], 7: [Added]}.
    /// </summary>
    private static void PrepareChangedPermissionsDictionary(DSEffPermissions.EffPermDataTable DT4Event, out Dictionary<int, DSEffPermissions.EffPermDataTable> usersChangedPermissionsDictionary, out Dictionary<int, DSEffPermissions.EffPermDataTable> rolesChangedPermissionsDictionary) {
      usersChangedPermissionsDictionary = new Dictionary<int, DSEffPermissions.EffPermDataTable>();
      rolesChangedPermissionsDictionary = new Dictionary<int, DSEffPermissions.EffPermDataTable>();

      // A null table yields two empty dictionaries, never null.
      if (DT4Event == null) {
        return;
      }

      // preparing users dictionary;
      {
        // This mutates the caller's table. A Deleted row is hidden from Select and its current
        // values cannot be read, so RejectChanges restores it first; later it reaches the copies
        // as a deletion.
        foreach (DataRow dr in DT4Event.Rows) {
          if (dr.RowState == DataRowState.Deleted) {
            // when upgrade could delete rows, but didn't accept changes
            dr.RejectChanges();
          }
        }

        // Sorting by UserId keeps each user's rows together, so the grouping below can close a
        // group whenever the id changes.
        DSEffPermissions.EffPermRow[] effPermRows = DT4Event.Select(DT4Event.UserIdColumn.ColumnName + " IS NOT NULL", DT4Event.UserIdColumn.ColumnName + " ASC") as DSEffPermissions.EffPermRow[];

        var changedUserPermTable = new DSEffPermissions.EffPermDataTable();

        // -1 means no group is open yet, so the first row never closes one.
        int cUserId = -1;
        for (int i = 0; i < effPermRows.Length; i++) {
          DSEffPermissions.EffPermRow eprow = effPermRows[i];

          // UPDATE BEGIN - but if record is deleted -> reject changes. 
          // When saving permission deletions happens after insertions - if added permission is to be deleted it should be added anyway
          Boolean isAdded = eprow.RowState == DataRowState.Added;

          DSEffPermissions.EffPermRow NewRow = changedUserPermTable.NewEffPermRow();

          if (cUserId >= 0) {
            // A new id closes the previous user's table into the dictionary and starts a fresh
            // table for this row.
            if (cUserId != eprow.UserId) {
              usersChangedPermissionsDictionary.Add(cUserId, changedUserPermTable);
              changedUserPermTable = new DSEffPermissions.EffPermDataTable();
              NewRow = changedUserPermTable.NewEffPermRow();
            }
          }

          NewRow.ItemArray = eprow.ItemArray;
          cUserId = eprow.UserId;
          changedUserPermTable.AddEffPermRow(NewRow);

          // AcceptChanges followed by Delete turns the copy into a Deleted row that still carries
          // its values for the handlers.
          if (!isAdded) {
            NewRow.AcceptChanges();
            NewRow.Delete();
          }

          // The last row closes the open group, so an empty selection adds no key.
          if (i >= effPermRows.Length - 1) {
            usersChangedPermissionsDictionary.Add(cUserId, changedUserPermTable);
          }
        }
      }

      // preparing roles dictionary;
      {
        // Rows with both a user and a role were already placed under the user, so only role-only
        // rows are grouped here.
        DSEffPermissions.EffPermRow[] effPermRows = DT4Event.Select(DT4Event.RoleIdColumn.ColumnName + " IS NOT NULL AND " + DT4Event.UserIdColumn.ColumnName + " IS NULL", DT4Event.RoleIdColumn.ColumnName + " ASC") as DSEffPermissions.EffPermRow[];

        var changedPermTable = new DSEffPermissions.EffPermDataTable();

        int cRoleId = -1;
        for (int i = 0; i < effPermRows.Length; i++) {
          DSEffPermissions.EffPermRow eprow = effPermRows[i];

          // UPDATE BEGIN - but if record is deleted -> reject changes. 
          // When saving permission deletions happens after insertions - if added permission is to be deleted it should be added anyway
          Boolean isAdded = eprow.RowState == DataRowState.Added;

          DSEffPermissions.EffPermRow NewRow = changedPermTable.NewEffPermRow();

          if (cRoleId >= 0) {
            if (cRoleId != eprow.RoleId) {
              rolesChangedPermissionsDictionary.Add(cRoleId, changedPermTable);
              changedPermTable = new DSEffPermissions.EffPermDataTable();
              NewRow = changedPermTable.NewEffPermRow();
            }
          }

          NewRow.ItemArray = eprow.ItemArray;
          cRoleId = eprow.RoleId;
          changedPermTable.AddEffPermRow(NewRow);

          if (!isAdded) {
            NewRow.AcceptChanges();
            NewRow.Delete();
          }

          if (i >= effPermRows.Length - 1) {
            rolesChangedPermissionsDictionary.Add(cRoleId, changedPermTable);
          }
        }
      }
    }



    /// <summary>
    /// Local changes (notificationInformation null) are reduced to DT4Event.GetChanges(), which
    /// skips rows already accepted; a remote table is used as received. Both events get the same
    /// two dictionaries. Only local changes are then published to the shared context, so a received
    /// notification is not broadcast again.
    /// </summary>
    private static IResult InvokePermissionsChanged(DSEffPermissions.EffPermDataTable DT4Event, RemoteNotificationInformation notificationInformation) {
      CResult result = new CResult("InvokePermissionsChanged");

      if (!result) {
        return result;
      }

      try {
        // With no PermissionsChanged handlers the method returns here. It then skips cache
        // invalidation, the obsolete event and the remote publish.
        if (SessionData.PermissionsChangedHandlers.Count == 0) {
          return result;
        }

        FEKOperations.InvalidateOperationsCache();

        DSEffPermissions.EffPermDataTable dt = null;
        if (notificationInformation == null) {
          dt = DT4Event.GetChanges() as DSEffPermissions.EffPermDataTable;
        }
        else {
          dt = DT4Event;
        }

        // GetChanges returns null when nothing has changed, and nothing is raised in that case.
        if (dt == null) {
          return result;
        }

        Dictionary<int, DSEffPermissions.EffPermDataTable> usersChangedPermissionsDictionary = null;
        Dictionary<int, DSEffPermissions.EffPermDataTable> rolesChangedPermissionsDictionary = null;
        PrepareChangedPermissionsDictionary(dt, out usersChangedPermissionsDictionary, out rolesChangedPermissionsDictionary);

        var eventArgs = new PermissionsChangedEventArgs(usersChangedPermissionsDictionary, rolesChangedPermissionsDictionary, notificationInformation);
        result.Check(HandlersInvoker.BeginInvoke(SessionData.PermissionsChangedHandlers, null, eventArgs));

        var eventArgs2 = new UserPermsChangedEventArgs(usersChangedPermissionsDictionary, rolesChangedPermissionsDictionary, notificationInformation);
        result.Check(HandlersInvoker.BeginInvoke(SessionData.UserPermsChangedHandlers, null, eventArgs2));

        if (notificationInformation == null) {
          // Publishing runs through HandlersInvoker.BeginInvoke, with the changed table as the
          // single argument.
          HandlersInvoker.BeginInvoke(new Delegate[] { new NotifyRemoteServiceOnUserPermsChangedDelegate(NotifyRemoteServiceOnUserPermsChanged) }, new object[] { dt });
        }

      } catch (Exception ex) {
        result.Add(ex);
      }

      return result;
    }

    delegate void NotifyRemoteServiceOnUserPermsChangedDelegate(DSEffPermissions.EffPermDataTable DT4Event);

    /// <summary>
    /// Writes the table to the shared context under GE_PERMISSIONS_CHANGED_KEY. A null or empty
    /// table is not published.
    /// </summary>
    private static void NotifyRemoteServiceOnUserPermsChanged(DSEffPermissions.EffPermDataTable DT4Event) {
      if (DT4Event != null && DT4Event.Rows.Count > 0) {
        CResult.Verify(FContext.SetValue(GE_PERMISSIONS_CHANGED_KEY, DT4Event, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
      }
    }
    /// <summary>
    /// Values produced by this session are skipped, because InvokePermissionsChanged already raised
    /// them locally. Other values are raised with remote notification information, so the table is
    /// used without GetChanges and is not republished.
    /// </summary>
    private static void _permissionsChangedRemotelyEventHandler(object sender, ContextEventArgs args) {
      NotificationValue nv = args.Value as NotificationValue;
      if (nv != null) {
        if (nv.GeneratedInThisSession) {
          return;
        }

        DSEffPermissions.EffPermDataTable DT4Event = nv.Value as DSEffPermissions.EffPermDataTable;
        if (DT4Event != null && DT4Event.Rows.Count > 0) {
          InvokePermissionsChanged(DT4Event, RemoteNotificationInformation.FromNotificationValue(nv));
        }
      }
    }
    #endregion

    /// <summary>
    /// Clears the cache only when the current user's id is among the changed users. A role-only
    /// change, a failed user lookup or an empty user id leaves the cache untouched.
    /// </summary>
    private static IResult _PermsChanged(Object sender, PermissionsChangedEventArgs e) {
      CResult result = new CResult("PermsChangedEvent");
      IIdentifier leftId = null;
      if (!result.Check(FLoginService.GetCurrentUserIdWithoutLogon(out leftId)).Success || CIdentifier.IsNullOrEmpty(leftId)) {
        return result;
      }
      if (e.UsersChangedPermissionsDictionary.ContainsKey(leftId.IntId)) {
        lock (SessionData) {
          SessionData.permissionsDict.Clear();
        }
      }
      return result;
    }

    ///<summary>
    ///Event wywoływany przed zmianą uprawnień.
    ///</summary>
    public static event EventHandler<CancelPermissionsChangingEventArgs> PermissionsChanging {
      // Reports duplicates and missing handlers the same way as PermissionsChanged, but keeps its
      // own per-session list.
      add {
        if (value != null) {
          try {
            lock (SessionData.PermissionsChangingHandlers) {
              if (SessionData.PermissionsChangingHandlers.Contains(value)) {
                throw new PermissionsHandlerAlreadyRegisteredException();
              }
              else {
                SessionData.PermissionsChangingHandlers.Add(value);
              }
            }
          } catch (Exception ex) {
            EVRIVIKUtility.Verify(new CResult("RegisterForPermissionsChanging", ex));
          }
        }
      }
      remove {
        if (value != null) {
          try {
            lock (SessionData.PermissionsChangingHandlers) {
              if (SessionData.PermissionsChangingHandlers.Contains(value)) {
                SessionData.PermissionsChangingHandlers.Remove(value);
              }
              else {
                throw new PermissionsHandlerNotRegisteredWarning();
              }
            }
          } catch (Exception ex) {
            EVRIVIKUtility.Verify(new CResult("UnregisterFromPermissionsChanging", ex));
          }
        }
      }
    }

    /// <summary>
    /// Public entry point that delegates to _CanChangePermissions with its last argument set to
    /// false.
    /// </summary>
    public static IResult CanChangePermissions(DataChangeType changeType, DSEffPermissions.EffPermDataTable DT4Event) {
      return _CanChangePermissions(changeType, DT4Event, false);
    }

    #endregion UserPerms
  }
}
