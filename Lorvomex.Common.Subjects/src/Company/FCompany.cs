/*
 * Keeps per-session company state and reacts to session, login, migration and permission events.
 * The static constructor hooks SessionOpened, and each opened session then subscribes the
 * remaining handlers and a remote change notification. Flags, cached permission verdicts, the
 * data-change operation id and all event handler lists live in one CSessionData object stored in
 * the current session, so sessions do not share them. Initialize must complete before permission
 * checks, because it resolves the data-change operation id that _CanModifyData queries;
 * CanModifyData calls Initialize itself. Initialize also records the last day the company was
 * opened and uses it to decide how licensing is initialized.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Lorvomex.Common;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.DAL;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Users;
using Lorvomex.Common.Essets;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Licencing;

using Lorvomex.Common.StructTree.Struct;

using System.Configuration;

namespace Lorvomex.Common.Subjects.Company
{
  public static partial class FCompany
  {
    #region Inicjalizacja statyczna

    /// <summary>
    /// Runs once, when the class is first touched, and subscribes only to SessionOpened;
    /// StaticConstruct exists to force this to happen early.
    /// </summary>
    static FCompany()
    {
      FCommonServer.SessionOpened += FCommonServer_SessionOpened;
    }

    /// <summary>
    /// Runs on every session opening and attaches the instance-entry, logon, logoff, migration and
    /// entity-registration handlers.
    /// </summary>
    private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
    {
      FApplication.EnteredInstance += new ResultEventHandler<EventArgs>(FApplication_EnteredInstance);
      FLoginService.UserLoggedOn += new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOn);
      FLoginService.UserLoggedOff += new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOff);
      FDatabase.StartingDatabaseMigration += new ResultEventHandler<StartingDatabaseMigrationEventArgs>(FDatabase_StartingDatabaseMigration);
      DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;
      // Subscribes _CompanyDataChangedRemotelyEventHandler to values published under
      // GE_CHANGED_COMPANYDATA_KEY, so company changes made elsewhere reach this process;
      // EVRIVIKUtility.Verify is applied to the returned result.
      EVRIVIKUtility.Verify(FContext.SubscribeForValueChanges(_CompanyDataChangedRemotelyEventHandler, GE_CHANGED_COMPANYDATA_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
    }
    
    /// <summary>
    /// Answers the entity-registration event by registering the DSCompany dataset through the
    /// default routine and returning that result to the raiser.
    /// </summary>
    private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
    {
      return DALFRegistration.RegisterEntitiesDefault(new DSCompany());
    }
    #endregion

    #region Stale konfiguracyjne

    const string ConfigKey_ShowConnectionStatus = "ShowConnectionStatus";

    #endregion Stale konfiguracyjne

    #region dane sesji

    /// <summary>
    /// Stored in the current session under the key "FCompany", the class name, and created on first
    /// access. Each session therefore gets its own flags, cached permissions and handler lists.
    /// </summary>
    private static CSessionData SessionData
    {
      get
      {
        var strId = typeof(FCompany).Name;
        var session = FCommonServer.CurrentSession.GetData<CSessionData>(strId);
        if (session == null)
        {
          session = new CSessionData();
          FCommonServer.CurrentSession[strId] = session;
        }
        return session;
      }
    }

    /// <summary>
    /// ThreadStatic gives each thread its own flag, and every thread starts with false, the default
    /// for bool.
    /// </summary>
    [ThreadStatic]
		static Boolean m_InternalCall = false;

    /// <summary>
    /// A plain static field, so unlike the SessionData values it is shared by all sessions in the
    /// process.
    /// </summary>
    private static bool _didInformAboutSql2016;

    private static readonly string instancesLimit4SaveCompanyInConfigKey = "instancesLimit4SaveCompanyInConfig";

    #endregion

    #region Sesja

    /// <summary>
    /// Per-session value; it is written only in FApplication_EnteredInstance, from global
    /// configuration.
    /// </summary>
    public static bool ShowConnectionStatus
    {
      get
      {
        return SessionData.ShowConnectionStatus;
      }
      private set
      {
        SessionData.ShowConnectionStatus = value;
      }
    }

    /// <summary>
    /// Per-session value that FApplication_EnteredInstance sets from the application setting of the
    /// same name.
    /// </summary>
    public static bool CompanyListAutoRefresh
    {
      get
      {
        return SessionData.CompanyListAutoRefresh;
      }
      private set
      {
        SessionData.CompanyListAutoRefresh = value;
      }
    }
    /// <summary>
    /// Unlike the two properties above, this one has a public setter, so other code can clear or
    /// raise the reload request.
    /// </summary>
    public static bool CompanyListReload
    {
      get
      {
        return SessionData.CompanyListReload;
      }
      set
      {
        SessionData.CompanyListReload = value;
      }
    }

    #endregion Sesja

    #region opcje aplikacji

    /// <summary>
    /// Identifies the company-data change channel used when subscribing to remote value changes in
    /// FCommonServer_SessionOpened.
    /// </summary>
    const string GE_CHANGED_COMPANYDATA_KEY = @"GlobalEvent_FCompany.ChagedCompany_{BBB16D55-AB6D-4241-8C12-B72EEC0C3A59}";

    #endregion opcje aplikacji

    /// <summary>Wymuszenie wczytania klasy</summary>
    /// <remarks>Jawne wymuszenie wczytania klasy, aby został wykonany konstruktor statyczny (static constructor), który rejestruje wymagane funktory na zdarzenia</remarks>
    public static void StaticConstruct()
    {
      // The empty body is enough, because calling any static member runs the static constructor
      // first.
      return;
    }

    /// <summary>
    /// Sets the session's company-list and connection-status flags when an application instance is
    /// entered. It returns early only when reading the global configuration fails.
    /// </summary>
    private static IResult FApplication_EnteredInstance(object sender, EventArgs args)
    {
      CResult result = new CResult("FCompany_EnteredInstance");
      // Only the exact string "1" enables auto refresh. For example "1" gives true, while "true",
      // "0" or a missing setting (null) give false; string.Equals accepts null.
      CompanyListAutoRefresh = string.Equals(ConfigurationManager.AppSettings["CompanyListAutoRefresh"], "1");
      //Sprawdzamy, czy konfiguracja została wgrana na serwer. 
      //W przypadku ASMX nazwa firmy pojawi się dopiero wtedy.
      CompanyListReload = FConfig.GlobalConfigHasBeenUpdated;
      bool keyExists = false;
      // When the key does not exist, ShowConnectionStatus keeps whatever value the session already
      // had.
      result.Check(FConfig.EntityExists(ConfigKey_ShowConnectionStatus, ConfigEntryScope.Global, out keyExists));
      if (result.Error)
      {
        return result;
      }
      else if (keyExists)
      {
        // The initial true is replaced by the out value. If the read fails, the method returns
        // before the assignment, so the session value is unchanged.
        bool tempShowConnectionStatus = true;
        if (!result.Check(FConfig.GetEntityValue<bool>(ConfigKey_ShowConnectionStatus, ConfigEntryScope.Global, out tempShowConnectionStatus)).Success)
        {
          return result;
        }
        ShowConnectionStatus = tempShowConnectionStatus;
      }
      return result; 
    }

    /// <summary>
    /// Subscribes to permission changes for the logged-on user. In interactive sessions that are
    /// not a service and belong to the "Lorvomex ERP" business line, it warns when a migration test
    /// code is stored. Exceptions are collected into the result rather than thrown.
    /// </summary>
    private static IResult FLoginService_UserLoggedOn(object sender, EventArgs e)
    {
      CResult result = new CResult("FLoginService_UserLoggedOn");
      try
      {
        // Paired with the removal in FLoginService_UserLoggedOff. Removing a new delegate instance
        // works because delegates compare equal by target and method.
        FPermissions.PermissionsChanged += new ResultEventHandler<PermissionsChangedEventArgs>(FPermissions_PermissionsChanged);
        if (FCommonServer.CurrentSession.UiAllowed && !ApplicationInfo.Info.IsService && FApplication.ProductBusinessLine == "Lorvomex ERP")
        {
          if (!WasDatabaseVerifiedBeforeMigration())
          {
            // The warning offers only OK, and logon continues after it is shown.
            UserInteraction.ShowMessage("Baza danych nie została zweryfikowana podczas migracji." + Environment.NewLine + "Dalsza praca produkcyjna z tą bazą jest zabroniona.", "Wejście do firmy po migracji", PossibleInteractions.OK, InteractionType.Warning);
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    } 

    /// <summary>
    /// Unsubscribes from permission changes and clears all four cached permission flags, so the
    /// next user's check queries permissions again instead of reusing the previous verdict.
    /// </summary>
    private static IResult FLoginService_UserLoggedOff(object sender, EventArgs e)
    {
      CResult result = new CResult("FLoginService_UserLoggedOff");
      try
      {
        FPermissions.PermissionsChanged -= new ResultEventHandler<PermissionsChangedEventArgs>(FPermissions_PermissionsChanged);
        SessionData.FutureDataChangePermissionReaded = false;
        SessionData.PastDataChangePermissionReaded = false;
        SessionData.FutureDataChangeOperationGranted = false; 
        SessionData.PastDataChangeOperationGranted = false; 
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }  

    /// <summary>
    /// Returns true when no migration test code is stored, either because the key is absent or
    /// because its value is empty. The FConfig results are not checked, so a failed read leaves the
    /// string empty and also yields true.
    /// </summary>
    private static bool WasDatabaseVerifiedBeforeMigration()
    {
      string testMigrationCode = string.Empty;
      bool tmpB = false;
      FConfig.EntityExists(testMigrationCodeKey, ConfigEntryScope.Global, out tmpB);
      if (tmpB)
      {
        FConfig.GetEntityValue<string>(testMigrationCodeKey, ConfigEntryScope.Global, out testMigrationCode);
      }
      return string.IsNullOrEmpty(testMigrationCode);
    }

    #region "Stałe"
    /// <summary>
    /// Global configuration key that holds the date the company was last opened; Initialize reads
    /// it and writes it.
    /// </summary>
    private static string lastFirmOpenKey
    {
      get
      {
        return "{761F4911-88BB-4a21-91C8-A4281E961244}";
      }
    }
    /// <summary>
    /// Global configuration key whose non-empty value makes WasDatabaseVerifiedBeforeMigration
    /// return false.
    /// </summary>
    private static string testMigrationCodeKey
    {
      get
      {
        return "{D5C747A7-9DC1-4673-AC0B-6793588F8040}";        
      }
    }
    public static int OperationType { get; set; } 
    #endregion

    ///Udostępnia informacji potrzebne do obsługi FLicencing (porzebne do sprawdzania zmiany firmy i sprawdzenia odpowiednich roznosci).
    private static IResult CompanyDataForFLicencing(out string CompanyName, out string CompanyNIP, out Guid CompanyGuid)
    {
      CompanyName = string.Empty;
      CompanyNIP = string.Empty;
      CompanyGuid = Guid.Empty;
      ICompany company = null;
      IResult result = GetCompany(out company);
      if (result.Success && company != null)
      {
        CompanyName = company.Name;
        CompanyNIP = company.NIP;
        CompanyGuid = company.Id.GuidId;
      }

      return result;
    }

    /// <summary>
    /// Prepares the session once. It registers the data-change permission relation, resolves the
    /// operation id and reads the last-open date. It then initializes licensing according to
    /// whether the company record changed since that date, stores today as the last-open date, and
    /// registers user messages for the foreign key errors. Any early return leaves Initialized
    /// false, so a later call retries.
    /// </summary>
    public static IResult Initialize()
    {
      CResult result = CResult.New(FCompanyResource.FCompanyInitialize);

      // Locks a session-scoped object, so sessions do not block each other. Monitor locks are
      // re-entrant, so a nested call on the same thread passes the lock and is stopped by the
      // Initializing check instead.
      lock (SessionData.Initialized)
      {
        if (SessionData.Initialized)
        {
          return result;
        }

        // True only while a call on this thread is already inside the try block, for example when
        // one of the steps below leads back here; the nested call returns without doing anything.
        if (SessionData.Initializing)
        {
          return result;
        }

        try
        {
          SessionData.Initializing.State = true;

          result.CheckAndVerify(FEKOperations.Initialize());

          IElementKind companyEk = null;
          // The company element kind created by _InstallCompanyEK must exist, because its id is
          // needed by CheckCompanyOperations.
          result.Check(FElementKind.GetElementKindByGuid(CompanyElementKindGuid, out companyEk));
          if (!result)
          {
            return result;
          }

          // The same single-item list is rebuilt in the finally block, so unregistration on error
          // removes exactly what is registered here.
          string[] opsShortcuts = new string[]
          {
            DataChangeOperationGuid.ToString()
          };

          result.CheckAndVerify(FEKOperations.RegisterPermissionRelations(opsShortcuts));
          // Stores SessionData.DataChangeOperationId, which _CanModifyData later passes to the
          // permission check.
          result.Check(CheckCompanyOperations(companyEk.Id));
          if (!result)
          {
            return result;
          }                      
          
          ICompany company = null;

          if (!result.Check(GetCompany(out company)).Success)
          {
            return result;
          }

          // Stays at EVRIVIKDateTime.MinValue on the first run, because a freshly defined value is
          // not read back.
          DateTime lastfirmOpenDate = EVRIVIKDateTime.MinValue;

          bool propertyExists = false;
          result.Check(FConfig.EntityExists(lastFirmOpenKey, ConfigEntryScope.Global, out propertyExists));
          if (result.Error)
          {
            return result;
          }

          // First run: the key is defined with today's date and the database configuration is
          // saved so the key persists.
          if (!propertyExists)
          {
            if (result.Check(FConfig.DefineEntity(lastFirmOpenKey, EVRIVIKDateTime.Now.Date, ConfigEntryScope.Global)).Success)
            {
              result.Add(DALFInitialization.SaveDatabaseConfig());
            }
            else
            {
              return result;
            }
          }
          else if (!result.Check(FConfig.GetEntityValue<DateTime>(lastFirmOpenKey, ConfigEntryScope.Global, out lastfirmOpenDate)).Success)
          {
            return result;
          }

          if (company != null)
          {
            // A last-open day earlier than the current record's BeginDate means the company data
            // may have changed since then, so the record returned by GetCompany for that day is
            // loaded and compared.
            if (lastfirmOpenDate.Date < company.BeginDate.Date)
            {
              ICompany lastCompany = null;
              if (result.Check(FCompany.GetCompany(lastfirmOpenDate.Date, out lastCompany)).Success && lastCompany != null)
              {
                // Offline only: when the name or NIP differs, licensing is initialized with the
                // old data and then synchronized to the new data. In this branch licensing is
                // initialized only in that case.
                if (!FTemporaryOnlineLicencing.Settings.Online)
                {
                  if (lastCompany.Name != company.Name || lastCompany.NIP != company.NIP)
                  {
                    result.Check(Licencing.FLicencing.Initialize(lastCompany.Name, lastCompany.NIP, lastCompany.Id.GuidId, CompanyDataForFLicencing));

                    result.Check(Licencing.FLicencing.SynchronizeLicencesWithCompany(company.Name, company.NIP, company.Id.GuidId));
                  }                    
                }

                // Any difference in short name, name or NIP rewrites the company data kept in
                // configuration.
                if (lastCompany.ShortName != company.ShortName || lastCompany.Name != company.Name || lastCompany.NIP != company.NIP)
                {
                  result.Check(UpdateCompanyDataInConfiguration(false));
                }                
              }
            }
            else
            {
              // Branch where the last-open day is not before BeginDate: licensing is initialized
              // directly with the current company data.
              result.Check(Licencing.FLicencing.Initialize(company.Name, company.NIP, company.Id.GuidId, CompanyDataForFLicencing));
            }
          }
          else
          {
            // With no company record, licensing is initialized with empty name and NIP and
            // Guid.Empty.
            result.Check(Licencing.FLicencing.Initialize(string.Empty, string.Empty, Guid.Empty, CompanyDataForFLicencing));
          }

          // The last-open date advances to today only after a fully successful run, so a failed
          // run compares against the old date again next time.
          if (result.Success)
          {
            if (result.Check(FConfig.SetEntityValue(lastFirmOpenKey, EVRIVIKDateTime.Now.Date, ConfigEntryScope.Global)).Success)
            {
              result.Add(DALFInitialization.SaveDatabaseConfig());
            }
          }

          // Maps these foreign key constraint names to user-facing messages. This happens even
          // when licensing steps failed, because the result is checked only afterwards.
          UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo("FK_Company_CompanyData", SubjectsResource.FK_Company_CompanyData_UserInfo));
          UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo("FK_Contacts_CompanyData", SubjectsResource.FK_Contacts_CompanyData_UserInfo));
          UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo("FK_BankingInfos_CompanyData", SubjectsResource.FK_BankingInfos_CompanyData_UserInfo));

          if (!result)
          {
            return result;
          }

          // Set only here, after every step above has succeeded.
          SessionData.Initialized.State = true;
        }
        catch (Exception ex)
        {
          result.Add(ex);
        }
        finally
        {          
          // On error the permission relation registered above is removed. Initializing is cleared
          // in all cases, so a later call can run again.
          if (result.Error)
          {
            string[] opsShortcuts = new string[]
            {
              DataChangeOperationGuid.ToString()
            };

            FEKOperations.UnregisterPermissionRelations(opsShortcuts);
          }

          SessionData.Initializing.State = false;
        }
      }

      return result;
    }

    /// <summary>
    /// Undoes Initialize only when the session is initialized and no initialization is in progress.
    /// It reuses the Initializing flag as its own re-entry guard, and Initialized becomes false
    /// after the licensing call unless that call throws.
    /// </summary>
    public static IResult Deinitialize()
    {
      CResult result = EVRIVIKParamsValidator.Validate(FCompanyResource.FCompanyDeinitialize);

      lock (SessionData.Initialized)
      {
        if (!SessionData.Initialized)
        {
          return result;
        }

        if (SessionData.Initializing)
        {
          return result;
        }

        try
        {
          SessionData.Initializing.State = true;

          result.Check(Licencing.FLicencing.Deinitialize());

          SessionData.Initialized.State = false;
        }
        catch (Exception ex)
        {
          result.Add(ex);
        }
        finally
        {
          SessionData.Initializing.State = false;
        }
      }

      return result;
    }

    /// <summary>
    /// Builds the company element kind with the fixed GUID as both its id and its shortcut and with
    /// owner "CMN". ekindId is taken from the element kind after the save call, whatever the save
    /// reported.
    /// </summary>
    private static IResult _InstallCompanyEK(out IIdentifier ekindId)
    {
      ekindId = null;

      CResult result = new CResult("_InstallCompanyEK");
      IElementKind elementKind = null;

      result.Check(FElementKind.NewElementKind(out elementKind));
      if (!result)
      {
        return result;
      }

      elementKind.Name = FCompanyResource.CompanyEKName;
      elementKind.Shortcut = CompanyElementKindGuid.ToString();
      elementKind.Id.GuidId = CompanyElementKindGuid;
      elementKind.Owner = "CMN";

      result.Check(FElementKind.SaveElementKind(elementKind));

      ekindId = elementKind.Id;

      return result;
    }

    /// <summary>
    /// Installs only for target versions at or above FDALUpgrader.FirstCommonDatabaseVersion; for
    /// lower targets it returns an untouched result. The element kind is created before its
    /// operations, because the operations need its id.
    /// </summary>
    public static IResult Install(IModuleInstallParams installParams)
    {
      CResult result = new CResult("Install");

      try
      {
        if (installParams.TargetVersion.Version >= FDALUpgrader.FirstCommonDatabaseVersion)
        {
          IIdentifier ekindId = null;

          result.CheckAndVerify(_InstallCompanyEK(out ekindId));

          result.CheckAndVerify(_InstallCompanyOperations(ekindId));
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    public static IResult Upgrade(IModuleUpgradeParams upgradeParams)
    {
      // No upgrade steps; the fresh result is returned as is.
      CResult result = new CResult("Upgrade");

      return result;
    }    

    #region Zarządzanie operacjami

    /// <summary>
    /// Used both when installing the element kind and when looking it up in Initialize; a new Guid
    /// is built on each read.
    /// </summary>
    private static Guid CompanyElementKindGuid
    {
      get
      {
        return new Guid("{291E9D35-3B45-4611-BA33-B8EA8C3ECE11}");
      }
    }

    /// <summary>
    /// Serves as the operation's id, and its string form serves as the shortcut used to find and
    /// register the operation.
    /// </summary>
    public static Guid DataChangeOperationGuid
    {
      get
      {
        return new Guid("{5037FAA0-46C9-4805-9244-D25D112B73C5}");
      }
    }

    /// <summary>
    /// Resolves the data-change operation id into session data. It is skipped in common-data
    /// sessions, leaving the id unset there. It first searches the element kind's operations by
    /// shortcut, then falls back to a lookup by shortcut alone, and adds
    /// CompanyRigthNotExistsException when neither finds it.
    /// </summary>
    private static IResult CheckCompanyOperations(IIdentifier ekindId)
    {      
      CResult result = new CResult("FCompany.CheckCompanyOperations");
      //W tym kodzie nie ma UI.
      //UI jest definiowane w modułach.
      //Jesli sesja nie ma ustawionej flagi UI (Server), niekorzystne jest otwieranie sesji (ExecuteSessionProtected) z flaga UI
      //ponieważ w obrębie tej sesji mogą zostać otwarte instancje formularzy itp.
      if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData ||
          FCommonServer.CurrentSession.CD)
      {
        return result;
      }

      List<IOperation> company_ops = null;

      result.Add(FEKOperations.GetAllOperationsForElementKind(ekindId, out company_ops));

      if (result.Error)
      {
        return result;
      }

      bool dataChangeOkFound = false;      

      if (company_ops != null)
      {
        foreach (IOperation op in company_ops)
        {
          // string.CompareTo is culture-sensitive; Guid.ToString yields the lowercase hyphenated
          // form, which the stored shortcut must match.
          if (op.Shortcut.CompareTo(DataChangeOperationGuid.ToString()) == 0)
          {
            dataChangeOkFound = true;
            SessionData.DataChangeOperationId = new CIdentifier(op.Id);            
            break;
          }
        }
      }

      if (!dataChangeOkFound)
      {
        IOperation op = null;
        result.Add(FEKOperations.GetOperation(DataChangeOperationGuid.ToString(), out op));
        if (result.Error || op == null)
        {
          result.Add(new CompanyRigthNotExistsException(FCompanyResource.DataChangeNotExistsException));
          return result;
        }
        SessionData.DataChangeOperationId = new CIdentifier(op.Id);        
      }


      return result;
    }

    /// <summary>
    /// Creates the data-change operation for the company element kind. If the kind is not yet
    /// secured, it is secured with the all-data set together with the operation; otherwise the
    /// operation is just added. The current user is then granted access when an id can be found. It
    /// is skipped in common-data sessions.
    /// </summary>
    private static IResult _InstallCompanyOperations(IIdentifier ekindId)
    {      
      CResult result = new CResult("FCompany._InstallCompanyOperations");      

      //W tym kodzie nie ma UI.
      //UI jest definiowane w modułach.
      //Jesli sesja nie ma ustawionej flagi UI (Server), niekorzystne jest otwieranie sesji (ExecuteSessionProtected) z flaga UI
      //ponieważ w obrębie tej sesji mogą zostać otwarte instancje formularzy itp.
      if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData ||
          FCommonServer.CurrentSession.CD)
      {
        return result;
      }

      List<IOperation> company_ops = new List<IOperation>();

      {
        COperation op = new COperation();
        op.Id = new CIdentifier(DataChangeOperationGuid);
        op.Shortcut = DataChangeOperationGuid.ToString();
        op.Name = FCompanyResource.DataChangeOpName;
        op.Description = FCompanyResource.DataChangeOpDescription;
        company_ops.Add(op);
      }
            
      if (company_ops.Count > 0)
      {
        bool hasAllRights = false;

        // The result is added, not checked, so a failed call leaves hasAllRights false and
        // SecureElementKind is attempted.
        result.Add(FPermissions.IsElementKindAlreadySecured(ekindId, out hasAllRights));

        if (!hasAllRights)
        {
          result.Add(FPermissions.SecureElementKind(ekindId, FEssets.AllDataSetName, "", company_ops));
        }
        else
        {
          result.Add(FEKOperations.AddOperation(company_ops.ToArray(), ekindId));
        }

        // przyznanie prawa do prac na danych bieżącemu użytkownikowi
        IIdentifier currentUserId;      
          result.Check(FLoginService.GetCurrentUserIdWithoutLogon(out currentUserId));        

        // Without a resolvable current user, the operation exists but no one is granted access
        // here.
        if (CIdentifier.IsNullOrEmpty(currentUserId))
        {
          return result;
        }
        // company_ops[0] is the single data-change operation built above.
        result.Check(FOPermissions.GrantAccess(currentUserId, new[] { company_ops[0] }, true));
      }

      return result;
    }    

    /// <summary>
    /// Public permission check. It runs Initialize first so the operation id is known, then
    /// evaluates under the state lock returned by
    /// AcquireStateLockIf(ApplicationState.FirmLoggedOn), which the using block disposes.
    /// permissionOK stays false on any failure or exception.
    /// </summary>
    public static IResult CanModifyData(out bool permissionOK)
    {
      permissionOK = false;

      CResult result = new CResult("CanModifyFutureData");

      result.Check(FCompany.Initialize());

      if (!result.Success)
      {
        return result;
      }

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          result.Check(_CanModifyData(out permissionOK));
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }


    /// <summary>
    /// Caches the verdict in session data only outside a permission scope. The first call outside a
    /// scope queries and caches; later calls return the cached value. Inside a non-empty scope it
    /// queries every time and leaves the cache alone. After PermissionsChanged or logoff clears the
    /// flag, the next call queries again.
    /// </summary>
    private static IResult _CanModifyData(out bool permissionOK)
    {
      CResult result = new CResult("CanModifyFutureData");
      permissionOK = false;

      if (!SessionData.FutureDataChangePermissionReaded
        || !PermissionScope.Empty
        )            
      {
        result.Check(__CanModifyData(SessionData.DataChangeOperationId, out permissionOK));

        if (PermissionScope.Empty)
        {
          SessionData.FutureDataChangeOperationGranted= permissionOK;
          SessionData.FutureDataChangePermissionReaded = true;
        }
      }
      else
      {
        permissionOK = SessionData.FutureDataChangeOperationGranted;
      }

      return result;
    }

    /// <summary>
    /// Asks FOPermissions to verify access to the given operation, passing null as the first
    /// argument.
    /// </summary>
    private static IResult __CanModifyData(IIdentifier operationId, out bool permissionOK)
    {
      CResult result = new CResult("__CanModifyData");
      result.Check(FOPermissions.VerifyAccess(null, out permissionOK, operationId));
      return result;
    }

    #endregion

    #region PermissionsChanged

    /// <summary>
    /// Invalidates the cached permission verdicts while holding FLoginService.StateLock. It does so
    /// only when a user is logged in and has a non-empty id; otherwise it returns with the cache
    /// untouched.
    /// </summary>
    private static IResult FPermissions_PermissionsChanged(object sender, PermissionsChangedEventArgs args)
    {
      CResult result = new CResult("FPermissions_PermissionsChanged");

      try
      {
        using (FLoginService.StateLock)
        {
          if (!FLoginService.IsAnyUserLoggedIn())
          {
            return result;
          }

          IIdentifier userId;
          EVRIVIKUtility.Verify(FLoginService.GetCurrentUserId(out userId));
          if (CIdentifier.IsNullOrEmpty(userId))
          {
            return result;
          }          
          
          SessionData.PastDataChangePermissionReaded = false;
          SessionData.FutureDataChangePermissionReaded = false;
        }
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }
    #endregion

    #region CompanyChanging
    /// <summary>
    /// Backed by the session's list, so handlers registered in one session are not raised in
    /// another.
    /// </summary>
    private static List<ResultEventHandler<CancelCompanyChangingEventArgs>> m_CompanyChangingHandlers
    {
      get
      {
        return SessionData.CompanyChangingHandlers;
      }
    }

    /// <summary>
    /// Custom accessors: a null handler is ignored, adding a handler twice throws
    /// CompanyHandlerAlreadyRegisteredException, and removing an unknown handler throws
    /// CompanyHandlerNotRegisteredWarning.
    /// </summary>
    public static event ResultEventHandler<CancelCompanyChangingEventArgs> CompanyChanging
    {
      add
      {
        if (value != null)
        {
          lock (m_CompanyChangingHandlers)
          {
            if (m_CompanyChangingHandlers.Contains(value))
            {
              throw new CompanyHandlerAlreadyRegisteredException();
            }
            m_CompanyChangingHandlers.Add(value);
          }
        }
      }
      remove
      {
        if (value != null)
        {
          lock (m_CompanyChangingHandlers)
          {
            if (!m_CompanyChangingHandlers.Contains(value))
            {
              throw new CompanyHandlerNotRegisteredWarning();
            }

            m_CompanyChangingHandlers.Remove(value);
          }
        }
      }
    }

    /// <summary>
    /// Lets handlers veto a change. They run synchronously in registration order, each with a new
    /// CCompany built from company. The first failed handler result or Cancel stops the loop. A
    /// cancellation is reported as CompanyActionCancelledException with the reason, change type and
    /// handler, while an exception from a handler is recorded and the loop continues.
    /// </summary>
    private static IResult OnCompanyDataChanging(ICompany company, DataChangeType changeType)
    {
      CResult result = new CResult("OnCompanyDataChanging");

      if (!result)
      {
        return result;
      }

      try
      {
        foreach (var handler in m_CompanyChangingHandlers)
        {
          try
          {
            CancelCompanyChangingEventArgs args = new CancelCompanyChangingEventArgs(new CCompany(company), changeType);

            if (!result.Check(handler(null, args)).Success)
            {
              return result;
            }

            if (args.Cancel)
            {
              result.Add(new CompanyActionCancelledException(args.CancelReason, changeType, handler));
              return result;
            }
          }
          catch (Exception ex)
          {
            result.Add(ex);
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }

      return result;
    }
    #endregion

    #region CompanyChanged
    private static List<ResultEventHandler<CompanyChangedEventArgs>> m_CompanyChangedHandlers
    {
      get
      {
        return SessionData.CompanyChangedHandlers;
      }
    }

    /// <summary>
    /// Zdarzenie informujące, że dane firmy zostały zmienione.
    /// </summary>
    public static event ResultEventHandler<CompanyChangedEventArgs> CompanyChanged
    {
      add
      {
        if (value != null)
        {
          lock (m_CompanyChangedHandlers)
          {
            if (m_CompanyChangedHandlers.Contains(value))
            {
              throw new CompanyHandlerAlreadyRegisteredException();
            }
            m_CompanyChangedHandlers.Add(value);
          }
        }
      }
      remove
      {
        if (value != null)
        {
          lock (m_CompanyChangedHandlers)
          {
            if (!m_CompanyChangedHandlers.Contains(value))
            {
              throw new CompanyHandlerNotRegisteredWarning();
            }

            m_CompanyChangedHandlers.Remove(value);
          }
        }
      }
    }

    /// <summary>
    /// Broadcasts a completed change, but not during replication. A change that did not arrive
    /// through the remote path is first sent to remote services through HandlersInvoker, so a
    /// change received from remote is not sent back out. Each session handler is then started
    /// through FCommonServer.BeginInvoke; the result collects only exceptions raised while starting
    /// them.
    /// </summary>
    private static IResult OnCompanyDataChanged(ICompany originalValue, ICompany newValue, DataChangeType changeType, Boolean remoteInvoked)
    {
      CResult result = EVRIVIKParamsValidator.Validate("OnCompanyDataChanged");

      if (!result)
      {
        return result;
      }

      try
      {
        if (!ReplicationScope.ReplicationInProgress)
        {
          //Wysyłamy informację do serwow ASMX
          if (!remoteInvoked)
          {
            result.Check(HandlersInvoker.BeginInvoke(new NotifyRemoteServiceOnChangedCompanyDataDelegate[] { NotifyRemoteServiceOnChangedCompanyData }, new CompanyChangedEventArgs(new CCompany(originalValue), new CCompany(newValue), changeType)));
          }

          foreach (ResultEventHandler<CompanyChangedEventArgs> handler in SessionData.CompanyChangedHandlers)
          {
            try
            {
              // Each handler runs asynchronously within a permission scope inheriting the
              // caller's rights, and gets its own copies of both company values.
              using (new PermissionScope(PermissionScopeOption.UseInherited))
              {
                FCommonServer.BeginInvoke<ResultEventHandler<CompanyChangedEventArgs>, CompanyChangedEventArgs>(null, handler, new CompanyChangedEventArgs(new CCompany(originalValue), new CCompany(newValue), changeType), null, null);
              }
            }
            catch (Exception ex)
            {
              result.Add(ex);
            }
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    #endregion

    #region CompaniesList
    /// <summary>
    /// Per-session list of companies-list handlers, read from SessionData like the other handler
    /// lists.
    /// </summary>
    private static List<EventHandler<CompaniesListChangedEventArgs>> m_CompaniesListChangedHandlers
    {
      get
      {
        return SessionData.CompaniesListChangedHandlers;
      }
    }

    #endregion

    #region SystemVersionTooHigh

    private static List<EventHandler<Version>> m_SystemVersionTooHighHandlers
    {
      get
      {
        return SessionData.SystemVersionTooHighHandlers;
      }
    }

    /// <summary>
    /// Keeps at most one handler: when one is registered, further adds are silently ignored. For
    /// example, after adding A, adding B does nothing, and removing B then throws
    /// CompanyHandlerNotRegisteredWarning.
    /// </summary>
    public static event EventHandler<Version> SystemVersionTooHigh
    {
      add
      {
        if (value == null)
        {
          return;
        }

        lock (m_SystemVersionTooHighHandlers)
        {
          if (m_SystemVersionTooHighHandlers.Any())
          {
            return;
          }

          m_SystemVersionTooHighHandlers.Add(value);
        }
      }
      remove
      {
        if (value == null)
        {
          return;
        }

        lock (m_SystemVersionTooHighHandlers)
        {
          if (!m_SystemVersionTooHighHandlers.Contains(value))
          {
            throw new CompanyHandlerNotRegisteredWarning();
          }

          m_SystemVersionTooHighHandlers.Remove(value);
        }
      }
    }

    /// <summary>
    /// Calls the handlers synchronously with the version as the event data, but not during
    /// replication. An exception from a handler is recorded and does not stop the remaining
    /// handlers.
    /// </summary>
    private static IResult OnSystemVersionTooHigh(Version v)
    {
      CResult result = EVRIVIKParamsValidator.Validate("OnSystemVersionTooHigh");

      if (!result)
      {
        return result;
      }

      try
      {
        if (!ReplicationScope.ReplicationInProgress)
        {
          foreach (var handler in SessionData.SystemVersionTooHighHandlers)
          {
            try
            {
              handler(null, v);
            }
            catch (Exception ex)
            {
              result.Add(ex);
            }
          }
        }
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    #endregion
  }
}
