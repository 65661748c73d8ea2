/*
 * Keeps a per-session catalogue of licensed operations, each bound to an element kind. It reads,
 * adds, updates and deletes operation definitions through DAL requests, and holds a session cache
 * of all operations with their element kinds and availability flags. In online licensing mode,
 * availability comes from the functionality-permissions provider. When hiding is on, lookups are
 * answered from the available set and queries get an IN filter on available operation ids;
 * otherwise conditions supplied by OperationsReading handlers are added to queries. Initialize
 * must build the cache before it is used; it runs on user logon or lazily from cache readers,
 * while permission or licence changes only set a flag that makes the next availability read ask
 * the provider again. Adding and deleting raise OperationChanged locally and publish it through a
 * context value to other sessions, whose notifications are re-raised here without being published
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using System.Transactions;
using Lorvomex.Common.Application;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Events;
using T = Lorvomex.Common.Defs.Tracing.FTrace;

namespace Lorvomex.Common.Users
{
  /// <summary>
  /// Obsługa operacji (funkcjonalności programu), 
  /// obsłudze tej towarzyszy Obsługa Rodzajów Elementów,
  /// a obsługa operacji stosowana jest w Obsłudze Modułów i Operacji
  /// </summary>
  public class FEKOperations
  {
    #region deklaracje
    /// <summary>Klucz globalnego zdarzenia o zmianie operacji</summary>
    private const string GE_OPERATION_CHANGED_KEY = "GlobalEvent_FOperation.OperationChanged_{5D114DFA-1544-4DDD-81EF-6D0CBC37CAA1}";
    /// <summary>Kontekst powiadomień o zmianie operacji</summary>
    private const string GE_OPERATION_CHANGED_TOKEN = "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}";

    #region typedefs
    /// <summary>Delegat obsługujący odczyt operacji zdalnej</summary>
    private delegate void NotifyRemoteServiceOperationChangedDelegate(OperationChangedEventArgs args);
    #endregion

    #region sesyjna pamięć serwisu
    /// <summary>Typ z polami składającymi się na informacje przechowywane w sesji</summary>
    private class CSessionData
    {
      /// <summary>Serwer powiązań między funkcjonalnościami a uprawnieniami, to on określa, jaki jest stan uprawnien</summary>
      public IFunctionalityPermissionsProvider FunctionalityPermissionsProvider;

      /// <summary>Manager licencjonowania</summary>
      public ILicencingManager LicencingManager;


      #region otwieranie i zamykanie
      /// <summary>Logiczna informacja, czy serwis został już zainicjowany</summary>
      public BoolLock Initialized = new BoolLock(false);
      /// <summary>Logiczna informacja, czy serwis aktualnie się inicjuje.</summary>
      public BoolLock Initializing = new BoolLock(false);
      #endregion

      #region serwis on-line
      /// <summary>Informacja używana do synchronizacji odczytu komend</summary>
      /// <remarks>
      ///   Pierwsza składowa oznacza stan logowania w chwili odczytu komend.
      ///   Druga składowa oznacza chwilę ostatniego odczytu za pomocą komend odczytu poprzez zdalny serwis (manager licencji)
      /// </remarks>
      public KeyValuePair<bool, DateTime> LastTimeOfTheReadConditionsWithLoginStatus = new KeyValuePair<bool, DateTime>(false, EVRIVIKDateTime.MinValue);

      /// <summary>Kolekcja wskaźników na metody obsługi zdarzenia odczytu warunków operacji</summary>
      public List<EventHandler<OperationsReadingEventArgs>> OperationsReadingHandlers = new List<EventHandler<OperationsReadingEventArgs>>();

      /// <summary>Kolekcja zapamiętanych warunków dla zdarzenia odczytu operacji zdalnie dostępnych</summary>
      public List<CCondition> OperationsReadingConditions = new List<CCondition>();

      /// <summary>Kolekcja identyfikatorów operacji ostatnio dodanych
      /// Wykorzystywana do info o aktywnych zmianach</summary>
      public List<Tuple<IIdentifier, DateTime>> LastAddedOperations = new List<Tuple<IIdentifier, DateTime>>();
      #endregion

      #region sesyjna pamięć operacji
      /// <summary> Obiekt do blokady dostępu z wielu wątków do zmiennej <see cref="AllOperations"/> </summary>
      public object OpersLockObj = new object();
      /// <summary> Wszystkie dostępne operacje w przestrzeni sesji</summary>
      public List<CAvailableOperation> AllOperations = new List<CAvailableOperation>();
      /// <summary> Czy odczytać wszystkie operacje dostępne on-line - dostęp z wielu wątków</summary>
      public bool ForceReadAvaialbleOperations = true;
      #endregion

      #region epizod archiwalny
      /// <summary>Kolekcja wskaźników na metody obsługi zdarzenia o zmianie operacji</summary>
      public List<ResultEventHandler<OperationChangedEventArgs>> OperationChangedHandlers = new List<ResultEventHandler<OperationChangedEventArgs>>();
      #endregion
    }

    /// <summary>Pole sesyjne</summary>
    private static CSessionData SessionData
    {
      get
      {
        // Every access looks the session object up again under a key taken from the class name.
        // The first access in a session creates the object and stores it back, so later accesses
        // in the same session see the same instance, the same lists and the same lock objects. All
        // state of this class (init flags, cache, handler lists, recently added operations) is
        // therefore per server session: another session has its own set and sees none of these
        // values.
        string SessionNamePrefix = typeof(FEKOperations).Name;
        CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(SessionNamePrefix);
        if (data == null)
        {
          data = new CSessionData();
          FCommonServer.CurrentSession[SessionNamePrefix] = data;
        }
        return data;
      }
    }
    #endregion
    #endregion

    #region construction
    /// <summary>
    /// Inicjalizacja statyczna
    /// </summary>
    static FEKOperations()
    {
      // A static constructor runs once per application domain, so these two handlers are attached
      // a single time and then serve every session that opens or closes; per-session work is done
      // inside them. StaticConstruct has an empty body, and calling it is what makes this run, and
      // the handlers exist, before the first session opens, since a static constructor otherwise
      // waits for the first use of the type.
      FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
      FCommonServer.SessionClosing += new EventHandler<SessionArgs>(FCommonServer_SessionClosing);
    }
    /// <summary>
    /// Metoda wymusza wywołanie konstruktora klasy statycznej
    /// </summary>
    public static void StaticConstruct()
    { }
    #endregion

    #region obsługa sesji i uwierzytelnienia
    /// <summary>Inicjalizacja serwisu operacji, uruchamiana po zalogowaniu</summary>
    public static IResult Initialize()
    {
      CResult result = CResult.New(FPermissionsResources.FPermissions_Initialize);

      // The Initialized BoolLock doubles as the monitor, so Initialize, Deinitialize and
      // IsInitialized of one session never run at the same time. Monitor locks are reentrant,
      // which is why the Initializing flag is needed as well: a nested call on the same thread
      // that arrives while setup or teardown is still running returns at once with an empty result
      // instead of starting over.
      lock (SessionData.Initialized)
      {
        // A session that is already initialized gets a successful result without any work, which
        // is what lets cache readers call Initialize before every read at little cost.
        if (SessionData.Initialized)
          return result;
        if (SessionData.Initializing)
          return result;
        try
        {
          SessionData.Initializing.State = true;

          // The permissions provider and the licencing manager are resolved only in online
          // licensing mode. Their change events are hooked to handlers that call
          // InvalidateOperationsCache, so any relation change or licence change makes the next
          // availability read ask the provider again instead of trusting the flags in the cache.
          if (FTemporaryOnlineLicencing.Settings.Online)
          {
            SessionData.FunctionalityPermissionsProvider = FServiceLocator.GetInstance<IFunctionalityPermissionsProvider>();
            if (SessionData.FunctionalityPermissionsProvider == null)
            {
              result.Add(new UsersGeneralException("Serwis powiązań między funkcjonalnościami modułów a uprawnieniami jest niedostępny."));
              // Returning here leaves Initialized false, while the finally block still clears
              // Initializing, so the next call tries the whole setup again from the start.
              return result;
            }
            SessionData.FunctionalityPermissionsProvider.RelationsChanged += FunctionalityPermissionsProvider_RelationsChanged;

            SessionData.LicencingManager = FServiceLocator.GetInstance<ILicencingManager>();
            if (SessionData.LicencingManager == null)
            {
              result.Add(new UsersGeneralException("Manager licencjonowania jest niedostępny."));
              // Returning here also leaves Initialized false; the provider found above stays
              // assigned with its handler attached, and a later Initialize runs both lookups
              // again.
              return result;
            }
            SessionData.LicencingManager.LicenceChanged += LicencingManager_LicenceChanged;
          }

          // The full list of operations with their element kinds is loaded into the session cache
          // before the session is marked initialized. Initialized is set afterwards whatever the
          // read recorded in its result; only an exception thrown out of the read skips it.
          result.Check(_ReadSessionOperations());

          // Setting the force flag makes the first GetAvailableOperations after setup clear all
          // availability flags and reload them from the provider, instead of keeping flags left
          // over from an earlier state.
          SessionData.Initialized.State = true;
          // Wymuś odczyt dla serwisu on-line
          SessionData.ForceReadAvaialbleOperations = true;

          FPerfMon.Log("FEKOperations.Initialized");
        }
        catch (Exception e)
        {
          // Any exception becomes part of the result; the finally below clears Initializing on
          // every path, including the early returns, so a failed setup never blocks later
          // attempts.
          result.Add(e);
        }
        finally
        {
          SessionData.Initializing.State = false;
        }
      }
      return result;
    }
    /// <summary>Deinicjalizacja serwisu operacji, uruchamiana podczas wylogowywania</summary>
    public static IResult Deinitialize()
    {
      CResult result = CResult.New(FPermissionsResources.FPermissions_Deinitialize);

      lock (SessionData.Initialized)
      {
        // Teardown runs only for an initialized session and not while setup or teardown is already
        // running in it; it takes the same monitor as Initialize so the two never overlap.
        if (!SessionData.Initialized)
          return result;
        if (SessionData.Initializing)
          return result;
        try
        {
          SessionData.Initializing.State = true;

          // deinicjalizacja serwisu on-line
          if (FTemporaryOnlineLicencing.Settings.Online && SessionData.FunctionalityPermissionsProvider != null)
          {
            // Handlers are detached only when the provider was obtained. The provider reference is
            // dropped, so code that needs it afterwards either reports the service as unavailable
            // or goes through Initialize again, which resolves it anew.
            SessionData.FunctionalityPermissionsProvider.RelationsChanged -= FunctionalityPermissionsProvider_RelationsChanged;
            SessionData.LicencingManager.LicenceChanged -= LicencingManager_LicenceChanged;
            SessionData.FunctionalityPermissionsProvider = null;
          }

          // czyszczenie pamięci sesji
          lock (SessionData)
          {
            // Each collection is cleared under the lock its other users take: the recently added
            // list under the session object, the operation cache under OpersLockObj.
            SessionData.LastAddedOperations.Clear();
          }
          lock (SessionData.OpersLockObj)
          {
            SessionData.AllOperations.Clear();
          }

          // The force flag is set again so the next setup in this session starts with a fresh
          // availability read from the provider.
          SessionData.Initialized.State = false;
          // Wymuś odczyt dla serwisu on-line
          SessionData.ForceReadAvaialbleOperations = true;
        }
        catch (Exception e)
        {
          result.Add(e);
        }
        finally
        {
          SessionData.Initializing.State = false;
        }
      }

      return result;
    }
    /// <summary>Odczyt, czy dany serwis przeszedł proces inicjalizacji</summary>
    internal static bool IsInitialized()
    {
      // Reads the flag under the init monitor, so a caller never sees it while Initialize or
      // Deinitialize is between their steps.
      lock (SessionData.Initialized)
        return SessionData.Initialized;
    }
    /// <summary>Mechanizm invalidacji cache'a sesyjnego(getness)</summary>
    /// <remarks>Uwaga: wykonuje się w każdej operacji zapisu, czasem także modyfikującej sesję, więc nie może nie działać.</remarks>
    public static void InvalidateOperationsCache()
    {
      try
      {
        // Only the flag is set here and nothing is reloaded. The next GetAvailableOperations sees
        // it, clears every availability flag and asks the provider again; the cached operation
        // list itself stays as it is. Any exception, including one raised while reaching the
        // session, is swallowed, so callers never see a failure from this method.
        if (SessionData != null)
          // Wymuś odczyt dla serwisu on-line
          SessionData.ForceReadAvaialbleOperations = true;
      }
      catch
      {
      }
    }
    #endregion

    #region metody obsługi zdarzenia FApplication
    /// <summary>
    /// Zdarzenie wykorzystane do invalidacji stref getness podczas odświeżenia powiązań między funkcjonalnościami a uprawnieniami
    /// </summary>
    /// <param name="sender">obiekt wywołujący zdarzenie</param>
    /// <param name="args">parametry zdarzenia</param>
    private static void FunctionalityPermissionsProvider_RelationsChanged(object sender, EventArgs args)
    {
      // Both provider events funnel into the same flag, so many change events between two reads
      // cost a single provider call at the next read.
      InvalidateOperationsCache();
    }

    /// <summary>
    /// Zdarzenie wykorzystane do invalidacji stref getness podczas zmian licencji
    /// </summary>
    /// <param name="sender">obiekt wywołujący zdarzenie</param>
    /// <param name="e">parametry zdarzenia</param>
    private static void LicencingManager_LicenceChanged(object sender, LicenceChangedEventArgs e)
    {
      InvalidateOperationsCache();
    }

    /// <summary>
    /// Inicjalizacja modułu procesu otwierania sesji
    /// </summary>
    private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
    {
      // inicjalizacja pamięci sesji
      lock (SessionData)
      {
        // Clears the recently added operations of the session being opened, then subscribes to
        // logon and logoff and to the context value that sessions set when operations change. The
        // same key and token are passed to FContext.SetValue in
        // NotifyRemoteServiceOperationChanged; that match is how publishing and subscribing meet.
        SessionData.LastAddedOperations.Clear();
      }

      // rejestracja
      FLoginService.UserLoggedOff += new ResultEventHandler<EventArgs>(FApplication_UserLoggedOff);
      // The login events are static and get one subscription per opened session; SessionClosing
      // removes one pair for each closing session.
      FLoginService.UserLoggedOn += new ResultEventHandler<EventArgs>(FApplication_UserLoggedOn);

      // przetwarzanie powiadomień
      EVRIVIKUtility.Verify(
        FContext.SubscribeForValueChanges(
          OnRemoteNotificationAboutOperationChanged,
          GE_OPERATION_CHANGED_KEY,
          GE_OPERATION_CHANGED_TOKEN
        )
      );
    }

    /// <summary>
    /// Deinicjalizacja modułu procesu zamykania sesji
    /// </summary>
    private static void FCommonServer_SessionClosing(object sender, SessionArgs e)
    {
      // SessionScope makes the closing session current while the handlers are detached. Removing
      // with freshly built delegates works because delegates to the same static method compare
      // equal, so each closing removes one earlier subscription of each handler.
      using (new SessionScope(e.SessionId))
      {
        FLoginService.UserLoggedOff -= new ResultEventHandler<EventArgs>(FApplication_UserLoggedOff);
        FLoginService.UserLoggedOn -= new ResultEventHandler<EventArgs>(FApplication_UserLoggedOn);
      }
    }

    private static IResult FApplication_UserLoggedOn(object sender, EventArgs e)
    {
      CResult Result = new CResult("FApplication_UserLoggedOn");

      try
      {
        // Initialize prepares the services and the cache after logon, and the invalidation that
        // follows makes the next availability read go back to the provider. Only exceptions reach
        // this result: errors that Initialize records in its own returned result are not copied
        // in.
        Initialize();
        InvalidateOperationsCache();
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }

      return Result;
    }

    private static IResult FApplication_UserLoggedOff(object sender, EventArgs e)
    {
      CResult Result = new CResult("FApplication_UserLoggedOff");
      try
      {
        // Logoff tears the session state down through Deinitialize; as with logon, only exceptions
        // thrown from it are reported in this result.
        Deinitialize();
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }
    #endregion

    #region metody IEKOperations
    #region podstawowe
    /// <summary>Tworzy nową operację licencjonowaną</summary>
    /// <param name="newOperation">IOperation</param>
    public static IResult NewOperation(out IOperation newOperation)
    {
      CResult Result = EVRIVIKParamsValidator.Validate(Resource.NewOperation);

      newOperation = null;

      if (Result)
        try
        {
          // The logon lock and the application-state lock wrap nearly every public call of this
          // class. The new operation is built from an empty string and carries no database
          // identifier until it is saved.
          using (FLoginService.AcquireLogonLockIf(true))
          using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
          {
            newOperation = new COperation("");
          }
        }
        catch (Exception ex)
        {
          Result.Add(ex);
        }
      return Result;
    }
    #endregion

    #region public
    /// <summary>Metoda ujednolica pobieranie informacji o rejestracji struktury</summary>
    private static IResult GetIdSeRegDataFromEntityName(string entityName, out IIdentifier entityId)
    {
      // Starts as CIdentifier.Empty and is replaced by the first element kind that the shortcut
      // filter returns for entityName. When nothing matches, the result stays successful and the
      // identifier stays empty; the AddOperation overload taking an identifier then rejects it in
      // its own validation, which needs a non-empty identifier with a Local part.
      entityId = CIdentifier.Empty;
      CResult Result = EVRIVIKParamsValidator.Validate(FEKOperationsResources.GetIDSeRegData, new CParamValidator("entityName", entityName, null, string.Empty));

      if (!Result.Success)
        return Result;
      try
      {
        IList<IElementKind> Kinds;

        Result.Add(FElementKind.Filter.ByShortcutLike(entityName, out Kinds));
        if (Result.Success && Kinds.Count > 0)
          entityId = Kinds[0].Id;
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }
    /// <summary>
    /// Metoda odczytuje definicję operacji
    /// </summary>
    /// <param name="id">identyfikator operacji</param>
    public static IResult GetOperation(IIdentifier id, out IOperation operation)
    {
      operation = null;
      CResult Result = EVRIVIKParamsValidator.Validate(
        FEKOperationsResources.GetOperationById,
        new CParamValidator("id", id, null, CIdentifier.Empty));

      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // With hiding on, only operations in the available set can be found and the database is
          // not queried at all. The integer id is tried first and the Guid only when no available
          // operation has that integer id; for example an id with IntId 12 and an unknown Guid
          // still finds available operation 12.
          if (HideUnavailableOperations)
          {
            CAvailableOperation[] availables = null;
            if (Result.Check(GetAvailableOperations(out availables)).Error)
              return Result;
            // Przefiltruj uprawnienia w/g elementu kontekstu zdarzenia
            if (availables.Any(i => i.Id.IntId == id.IntId))
              operation = new COperation(availables.First(i => i.Id.IntId == id.IntId));
            else if (availables.Any(i => i.Id.GuidId == id.GuidId))
              operation = new COperation(availables.First(i => i.Id.GuidId == id.GuidId));
          }
          else
          {
            // Otherwise the row is read through _GetOperationsDALRequest, which still adds the
            // conditions supplied by OperationsReading handlers. A missing row leaves operation
            // null while the result stays successful.
            DSDefPermissions.EKOperationsDataTable resTable = new DSDefPermissions.EKOperationsDataTable();

            // Wykonaj zapytanie do BY
            CDALRequest request = null;
            if (Result.Check(
                  _GetOperationsDALRequest(
                    resTable,
                    null,
                    null,
                    new List<ICondition>(new ICondition[] {
                      DALMaker.MakeIdentifierCondition(
                        id,
                        resTable.OperationIdColumn,
                        resTable.GuidColumn)}),
                    null,
                    ResultSetModifiers.None,
                    out request
                  )).Error)
              return Result;
            IDALResult dalResult = DALFExec.ExecuteCmd(request);
            if (Result.Check(dalResult).Error)
              return Result;

            // Przekopiuj uzyskane informacje
            resTable.Merge(dalResult.ResultDataSet.Tables["LastJoinRead"]);
            // The DAL result arrives in a table named LastJoinRead; merging it into the typed
            // operations table gives typed rows that COperation can be built from.
            if (resTable.Rows.Count > 0)
              operation = new COperation(resTable.Rows[0]);
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje definicję operacji
    /// </summary>
    /// <param name="shortcut">skrót operacji</param>
    public static IResult GetOperation(string shortcut, out IOperation operation)
    {
      operation = null;
      CResult Result = EVRIVIKParamsValidator.Validate(
        FEKOperationsResources.GetOperationByShortcut,
        new CParamValidator("shortcut", shortcut, null, string.Empty));

      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          if (HideUnavailableOperations)
          {
            CAvailableOperation[] availables = null;
            if (Result.Check(GetAvailableOperations(out availables)).Error)
              return Result;
            // Przefiltruj uprawnienia w/g elementu kontekstu zdarzenia
            if (availables.Any(i => i.Shortcut == shortcut))
              operation = new COperation(availables.First(i => i.Shortcut == shortcut));
          }
          else
          {
            DSDefPermissions dsDefPerm = new DSDefPermissions();

            // Wykonaj zapytanie do BY
            CDALRequest request = null;
            if (Result.Check(
                  _GetOperationsDALRequest(
                    dsDefPerm.EKOperations,
                    null,
                    null,
                    new List<ICondition>(new ICondition[] {
                      new CCondition(dsDefPerm.EKOperations.ShortcutColumn, shortcut)}),
                    null,
                    ResultSetModifiers.None,
                    out request
                  )).Error)
              return Result;
            IDALResult dalResult = DALFExec.ExecuteCmd(request);
            if (Result.Check(dalResult).Error)
              return Result;

            // Przekopiuj uzyskane informacje
            dsDefPerm.EKOperations.Merge(
              dalResult.ResultDataSet.Tables["LastJoinRead"]);
            if (dsDefPerm.EKOperations.Rows.Count > 0)
              operation = new COperation(dsDefPerm.EKOperations.Rows[0]);
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje identyfikatory operacji o zadanych skrótach
    /// </summary>
    /// <param name="shortcuts">skróty operacji</param>
    /// <param name="operations">odczytane identyfikatory odpowiedniej domeny</param>
    public static IResult GetOperation(IEnumerable<string> shortcuts, out List<IIdentifier> operations)
    {
      operations = new List<IIdentifier>();
      CResult Result = EVRIVIKParamsValidator.Validate("GetOperation");

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          if (HideUnavailableOperations)
          {
            // The join pairs every available operation with each requested shortcut equal to its
            // own, so a shortcut listed twice yields its identifier twice, while unknown or
            // unavailable shortcuts are simply absent. A null shortcut sequence throws inside the
            // join and ends up in the result through the catch.
            CAvailableOperation[] availables = null;
            if (Result.Check(GetAvailableOperations(out availables)).Error)
              return Result;
            // Przefiltruj uprawnienia w/g elementu kontekstu zdarzenia
            IEnumerable<IIdentifier> onlineOpers =
              availables.Join(
                shortcuts,
                av => av.Shortcut,
                s => s,
                (av, s) => av.Id);
            operations.AddRange(onlineOpers);
          }
          else
            Result.Check(
              _GetOperation(
                shortcuts,
                out operations,
                new DataRowTransformMethod<DSDefPermissions.EKOperationsRow, IIdentifier>(Row2IIdentifier)));
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje definicje operacji o zadanych skrótach
    /// </summary>
    /// <param name="shortcuts">skróty operacji</param>
    /// <param name="operations">odczytane operacje</param>
    public static IResult GetOperation(IEnumerable<string> shortcuts, out List<IOperation> operations)
    {
      operations = new List<IOperation>();
      CResult Result = EVRIVIKParamsValidator.Validate("GetOperation");

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          if (HideUnavailableOperations)
          {
            CAvailableOperation[] availables = null;
            if (Result.Check(GetAvailableOperations(out availables)).Error)
              return Result;
            // Przefiltruj uprawnienia w/g elementu kontekstu zdarzenia
            IEnumerable<IOperation> onlineOpers =
              availables.Join(
                shortcuts,
                av => av.Shortcut,
                s => s,
                (av, s) => new COperation(av) as IOperation);
            // Each match is wrapped in a new COperation, so the objects handed to the caller are
            // separate from the cached available entries.
            operations.AddRange(onlineOpers);
          }
          else
            Result.Check(_GetOperation(shortcuts, out operations,
              new DataRowTransformMethod<DSDefPermissions.EKOperationsRow, IOperation>(Row2IOperation)));
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }
    /// <summary>Metoda ujednolica odczyt operacji w/g skrótów</summary>
    private static IResult _GetOperation<ReturnType>(IEnumerable<string> shortcuts, out List<ReturnType> operations, DataRowTransformMethod<DSDefPermissions.EKOperationsRow, ReturnType> transformMethod)
    {
      // Shared by both list-returning shortcut overloads: one IN query on the shortcut column,
      // after which each row goes through transformMethod, which decides whether identifiers or
      // full operations come out. A null sequence fails the validation above.
      operations = new List<ReturnType>();
      CResult Result = EVRIVIKParamsValidator.Validate(
        "Pobranie operacji w/g skrótów",
        new CParamValidator("shortcuts", new CEnumerableParam(shortcuts, shortcuts != null, null, string.Empty))
      );
      if (!Result.Success)
        return Result;
      try
      {
        DSDefPermissions dsDefPerm = new DSDefPermissions();

        // Wykonaj zapytanie do BY
        CDALRequest request = null;
        if (Result.Check(
              _GetOperationsDALRequest(
                dsDefPerm.EKOperations,
                null,
                null,
                new List<ICondition>(new ICondition[]{
                    new CCondition(
                        dsDefPerm.EKOperations.ShortcutColumn,
                        SSOperationType.In,
                        shortcuts )}),
                null,
                ResultSetModifiers.None,
                out request
              )).Error)
          return Result;
        IDALResult dalResult = DALFExec.ExecuteCmd(request);
        if (Result.Check(dalResult).Error)
          return Result;

        // Przekopiuj uzyskane informacje
        dsDefPerm.EKOperations.Merge(
          dalResult.ResultDataSet.Tables["LastJoinRead"]);
        // No rows leave the list empty; otherwise there is one output item per returned row, in
        // the order the rows came back.
        if (dsDefPerm.EKOperations.Rows.Count > 0)
          foreach (DSDefPermissions.EKOperationsRow dr in dsDefPerm.EKOperations.Rows)
          {
            ReturnType rt;
            transformMethod(dr, out rt);
            operations.Add(rt);
          }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda mapuje identyfikatory operacji </summary>
    /// <param name="ids">identyfikatory operacji</param>
    /// <param name="operations">odczytane operacje</param>
    public static IResult GetOperations(IEnumerable<IIdentifier> ids, out List<IOperation> operations)
    {
      operations = new List<IOperation>();
      CResult Result = EVRIVIKParamsValidator.Validate(
        "GetOperation",
        new CParamValidator("ids", ids, null));
      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // With hiding on, the mapping is answered only from the available set through
          // ExtractOnlineAvailables, so unavailable identifiers are dropped rather than reported
          // as errors.
          if (HideUnavailableOperations)
          {
            IOperation[] onlines;
            if (Result.Check(ExtractOnlineAvailables(ids, out onlines)).Error)
              return Result;
            operations.AddRange(onlines);
            return Result;
          }

          // Od teraz tryb nie-online, 
          DSDefPermissions dsDefPerm = new DSDefPermissions();

          #region przygotowanie grupowanie identyfikorów na podstawie przygotowania
          List<Guid> guids = new List<Guid>();
          List<int> intIds = new List<int>();

          DSDefPermissions.EKOperationsDataTable eKOperations = dsDefPerm.EKOperations;

          // Each non-empty identifier is sorted by the part it can be found by: a non-empty Guid
          // puts it in the Guid list only, otherwise its integer id is used. Null and empty
          // identifiers are skipped.
          foreach (IIdentifier oper in ids)
          {
            if (!CIdentifier.IsNullOrEmpty(oper))
            {
              if (oper.GuidId != Guid.Empty)
                guids.Add(oper.GuidId);
              else
                intIds.Add(oper.IntId);
            }
          }
          CCondition cdID = null;
          CCondition cdGuid = null;
          if (guids.Count > 0)
            cdGuid = new CCondition(eKOperations.GuidColumn, SSOperationType.In, guids.ToArray());
          // The integer condition carries SSLogic.Or so it is an alternative to the Guid
          // condition. For ids (IntId 5, no Guid) and (IntId 0, Guid G) the query asks for Guid IN
          // (G) or OperationId IN (5).
          if (intIds.Count > 0)
            cdID = new CCondition(SSLogic.Or, eKOperations.OperationIdColumn, SSOperationType.In, intIds.ToArray());

          List<ICondition> conds = new List<ICondition>();
          if (cdGuid != null)
            conds.Add(cdGuid);
          if (cdID != null)
            conds.Add(cdID);
          #endregion

          // When every identifier was null or empty there is nothing to ask for, so an empty list
          // is returned instead of running a query with no identifier filter.
          if (conds.Count == 0)
            return Result;

          // Wykonaj zapytanie do BY
          CDALRequest request = null;
          if (Result.Check(
                _GetOperationsDALRequest(
                  dsDefPerm.EKOperations,
                  null,
                  null,
                  conds,
                  null,
                  ResultSetModifiers.None,
                  out request
                )).Error)
            return Result;
          IDALResult dalResult = DALFExec.ExecuteCmd(request);
          if (Result.Check(dalResult).Error)
            return Result;

          // Przekopiuj uzyskane informacje
          eKOperations.Merge(dalResult.ResultDataSet.Tables["LastJoinRead"]);
          if (eKOperations.Rows.Count > 0)
            foreach (DataRow dr in eKOperations.Rows)
            {
              IOperation operTmp;
              // Rows are converted one by one, and a conversion that yields null is not added to
              // the list.
              Row2IOperation((DSDefPermissions.EKOperationsRow)dr, out operTmp);
              if (operTmp != null)
                operations.Add(operTmp);
            }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje identyfikatory dostępnych operacji spośród wskazanych</summary>
    /// <param name="ids">identyfikatory operacji</param>
    /// <param name="accessibleIds">identyfikatory operacji dostępnych</param>
    internal static IResult GetAccessibles(IEnumerable<IIdentifier> ids, out IList<IIdentifier> accessibleIds)
    {
      accessibleIds = new List<IIdentifier>();
      CResult Result = EVRIVIKParamsValidator.Validate(
        "GetAccessibles",
        new CParamValidator("ids", ids, null));
      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          if (HideUnavailableOperations)
          {
            IOperation[] onlines;
            // Same split as GetOperations, but only identifiers are collected. In hidden mode a
            // failed extraction adds nothing and its error stays in the result.
            if (Result.Check(ExtractOnlineAvailables(ids, out onlines)))
              foreach (IOperation oper in onlines)
                accessibleIds.Add(oper.Id);
          }
          else
          {
            DSDefPermissions dsDefPerm = new DSDefPermissions();

            List<Guid> guids = new List<Guid>();
            List<int> intIds = new List<int>();

            foreach (IIdentifier oper in ids)
            {
              if (!CIdentifier.IsNullOrEmpty(oper))
              {
                if (oper.GuidId != Guid.Empty)
                  guids.Add(oper.GuidId);
                else
                  intIds.Add(oper.IntId);
              }
            }
            CCondition cdID = null;
            CCondition cdGuid = null;
            if (guids.Count > 0)
              cdGuid = new CCondition(dsDefPerm.EKOperations.GuidColumn, SSOperationType.In, guids.ToArray());
            if (intIds.Count > 0)
              cdID = new CCondition(SSLogic.Or, dsDefPerm.EKOperations.OperationIdColumn, SSOperationType.In, intIds.ToArray());

            List<ICondition> conds = new List<ICondition>();
            if (cdGuid != null)
              conds.Add(cdGuid);
            if (cdID != null)
              conds.Add(cdID);

            if (conds.Count == 0)
              return Result;

            // Wykonaj zapytanie do BY
            CDALRequest request = null;
            if (Result.Check(
                  _GetOperationsDALRequest(
                    dsDefPerm.EKOperations,
                    null,
                    null,
                    conds,
                    null,
                    ResultSetModifiers.DataReader,
                    out request
                  )).Error)
              return Result;
            IDALResult dalResult = DALFExec.ExecuteCmd(request);
            if (Result.Check(dalResult).Error)
              return Result;

            // The DataReader modifier gives a forward-only reader instead of a filled data set.
            // Each row becomes a new identifier with both parts, so callers receive complete
            // identifiers even when they passed only one part; the reader is disposed when reading
            // ends.
            DALDataReader dataReader = dalResult.DataReader;
            if (dataReader != null)
              using (dataReader)
                while (dataReader.Read())
                  accessibleIds.Add(
                    new CIdentifier(
                      dataReader.GetInt32(dsDefPerm.EKOperations.OperationIdColumn.ColumnName),
                      dataReader.GetGuid(dsDefPerm.EKOperations.GuidColumn.ColumnName)));
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda sprawdza, czy operacja o danym identyfikatorze jest dostępna</summary>
    /// <param name="id">identyfikator operacji</param>
    /// <param name="accessible">informacja, czy operacja jest dostępna</param>
    internal static IResult IsAccessible(IIdentifier id, out bool accessible)
    {
      accessible = false;
      CResult Result = EVRIVIKParamsValidator.Validate(
        "IsAccessible",
        new CParamValidator("id", id, null, CIdentifier.Empty));
      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          if (HideUnavailableOperations)
          {
            CAvailableOperation[] availables = null;
            if (Result.Check(GetAvailableOperations(out availables)).Error)
              return Result;
            // Integer match first and Guid match otherwise, in the same order as GetOperation by
            // identifier.
            if (availables.Any(i => i.Id.IntId == id.IntId))
              accessible = true;
            else
              accessible = availables.Any(i => i.Id.GuidId == id.GuidId);
          }
          else
          {
            DSDefPermissions dsDefPerm = new DSDefPermissions();

            // Wykonaj zapytanie do BY
            CDALRequest request = null;
            if (Result.Check(
                  _GetOperationsDALRequest(
                    dsDefPerm.EKOperations,
                    null,
                    null,
                    new ICondition[] {
                      DALMaker.MakeIdentifierCondition(
                        id,
                        dsDefPerm.EKOperations.OperationIdColumn,
                        dsDefPerm.EKOperations.GuidColumn)},
                    null,
                    ResultSetModifiers.DataReader,
                    out request
                  )).Error)
              return Result;
            IDALResult dalResult = DALFExec.ExecuteCmd(request);
            if (Result.Check(dalResult).Error)
              return Result;

            DALDataReader dataReader = dalResult.DataReader;
            // Any returned row means the operation is accessible; a null reader leaves accessible
            // false.
            if (dataReader != null)
              using (dataReader)
                accessible = dataReader.Read();
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda przekształca wiersz operacji na jej identyfikator</summary>
    private static void Row2IIdentifier(DSDefPermissions.EKOperationsRow dr, out IIdentifier id)
    {
      id = new CIdentifier(dr.OperationId, dr.Guid);
    }

    /// <summary>
    /// Metoda przekształca wiersz operacji na definicję operacji</summary>
    private static void Row2IOperation(DSDefPermissions.EKOperationsRow dr, out IOperation oper)
    {
      oper = new COperation(dr);
    }

    /// <summary>
    /// Metoda uzupełnia identyfikator operacji na podstawie danych z bazy
    /// </summary>
    /// <param name="operationId">identyfikator operacji</param>
    internal static IResult SupplyOperationId(IIdentifier operationId)
    {
      CResult Result = EVRIVIKParamsValidator.Validate(
        "FEKOperations.SupplyOperationId",
        new CParamValidator("operationId", operationId, !CIdentifier.IsNullOrEmpty(operationId))
        );

      if (Result.Error)
        return Result;

      // Dla identyfikatora z kompletną informacją (liczbową i Guid) NIE trzeba przeprowadzać procesu uzupełniania
      if (operationId.Kind == (IdentifierKind.Local | IdentifierKind.Global))
        return Result;

      try
      {
        DSDefPermissions.EKOperationsDataTable EKOperations;

        EKOperations = new DSDefPermissions.EKOperationsDataTable();

        // Only OperationId and Guid are read, through one identifier condition built from
        // whichever part the caller has.
        IDALResult ActualResult = DALFExec.ExecuteCmd((new CDALRequest(EKOperations, CDALRequest.GetResCols(EKOperations.OperationIdColumn, EKOperations.GuidColumn), new ICondition[] { DALMaker.MakeIdentifierCondition(operationId, EKOperations.OperationIdColumn, EKOperations.GuidColumn) }, null, null, null, ResultSetModifiers.DataReader)));

        Result.CheckAndVerify(ActualResult);

        // The missing part is written into the caller's identifier object: a Global-only
        // identifier receives its integer id, any other kind receives the Guid. When no row
        // matches, the identifier is left unchanged and the result is still successful.
        using (DALDataReader dataReader = ActualResult.DataReader)
          if (dataReader.Read())
            if (operationId.Kind == IdentifierKind.Global)
              operationId.IntId = dataReader.GetInt32(EKOperations.OperationIdColumn.ColumnName);
            else
              operationId.GuidId = dataReader.GetGuid(EKOperations.GuidColumn.ColumnName);
      }
      catch (Exception ec)
      {
        Result.Add(ec);
      }
      return Result;
    }

    /// <summary>
    /// Metoda uzupełnia identyfikatory operacji na podstawie Guid lub skrótu
    /// </summary>
    /// <param name="operations">Lista operacji do sprawdzenia</param>
    internal static IResult SupplyOperationIds(IEnumerable<IOperation> operations)
    {
      CResult res = EVRIVIKParamsValidator.Validate(
        "FEKOperations.SupplyOperationIds",
        new CParamValidator("operationIds", operations, null)
        );

      if (res.Error)
        return res;

      Dictionary<Guid, IIdentifier> opersByGuid = new Dictionary<Guid, IIdentifier>();
      Dictionary<string, IIdentifier> opersByName = new Dictionary<string, IIdentifier>();

      #region filtr listy operacji na pustki/id operacji
      // Two lookups are built from the input. An operation with an identifier enters the Guid map
      // only when it lacks an integer id (IntId below 1) and has a Guid; an operation without an
      // identifier enters the shortcut map. Only the first operation per Guid or per shortcut is
      // kept, so later duplicates are not filled in.
      foreach (IOperation oper in operations)
      {
        if (oper != null)
        {
          if (!CIdentifier.IsNullOrEmpty(oper.Id))
          {
            if (oper.Id.IntId < 1
              && oper.Id.GuidId != Guid.Empty
              && !opersByGuid.ContainsKey(oper.Id.GuidId)
              )
              opersByGuid.Add(oper.Id.GuidId, oper.Id);
          }
          else
          {
            if (!String.IsNullOrEmpty(oper.Shortcut) && !opersByName.ContainsKey(oper.Shortcut))
            {
              // An operation with no Id object gets one here, and that same object is stored in
              // the map; filling the map entries later therefore fills the operation's own Id.
              if (oper.Id == null)
                oper.Id = new CIdentifier(Guid.Empty);
              opersByName.Add(oper.Shortcut, oper.Id);
            }
          }
        }
      }
      #endregion

      if (opersByGuid.Count == 0 && opersByName.Count == 0)
        return res;

      try
      {
        DSDefPermissions.EKOperationsDataTable tableEKOperation = new DSDefPermissions.EKOperationsDataTable();

        List<ICondition> conditions = new List<ICondition>();

        if (opersByGuid.Count > 0)
          conditions.Add(DALMaker.MakeIdentifiersCondition(opersByGuid.Values, tableEKOperation.OperationIdColumn, tableEKOperation.GuidColumn, SSOperationType.In));
        // The shortcut condition is joined with SSLogic.Or only when a Guid condition precedes it,
        // so the query returns operations found by either route.
        if (opersByName.Count > 0)
          conditions.Add(new CCondition(conditions.Count > 0 ? SSLogic.Or : SSLogic.None, tableEKOperation.ShortcutColumn, SSOperationType.In, opersByName.Keys));

        IDALResult actualResult = DALFExec.ExecuteCmd((new CDALRequest(tableEKOperation, CDALRequest.GetResCols(tableEKOperation.OperationIdColumn, tableEKOperation.GuidColumn, tableEKOperation.ShortcutColumn), conditions.ToArray(), null, null, null, ResultSetModifiers.DataReader)));

        res.CheckAndVerify(actualResult);

        // analiza wyników
        using (DALDataReader dalResult = actualResult.DataReader)
        {
          while (dalResult.Read())
          {
            int IntId = dalResult.GetInt32(tableEKOperation.OperationIdColumn.ColumnName);
            Guid GuidId = dalResult.GetGuid(tableEKOperation.GuidColumn.ColumnName);
            string Shortcut = dalResult.GetString(tableEKOperation.ShortcutColumn.ColumnName);

            // Each row may match by Guid, by shortcut or both; Guid matches receive the integer
            // id, shortcut matches receive both parts. Values are written into identifier objects
            // shared with the operations, which is how this method delivers its result.
            if (opersByGuid.ContainsKey(GuidId))
              opersByGuid[GuidId].IntId = IntId;
            if (opersByName.ContainsKey(Shortcut))
            {
              opersByName[Shortcut].IntId = IntId;
              opersByName[Shortcut].GuidId = GuidId;
            }
          }
        }
      }
      catch (Exception ex)
      {
        res.Add(ex);
      }
      return res;
    }

    /// <summary>
    /// Metoda sprawdza, czy dana operacja jest zdefiniowana
    /// </summary>
    /// <param name="operationName">nazwa operacji</param>
    /// <param name="entityName">nazwa rejestracji struktury</param>
    /// <param name="defined">informacja, czy operacja zdefiniowana</param>
    public static IResult IsOperationDefined(string operationName, string entityName, out bool defined)
    {
      defined = false;
      CResult Result = EVRIVIKParamsValidator.Validate(
        FEKOperationsResources.IsOperationDefined,
        new CParamValidator("operationName", operationName, null, string.Empty),
        new CParamValidator("entityName", entityName, null, string.Empty)
      );
      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          if (HideUnavailableOperations)
          {
            CAvailableOperation[] availables = null;
            if (Result.Check(GetAvailableOperations(out availables)).Error)
              return Result;
            // Matching is by exact operation name and exact element kind name within the available
            // set.
            defined = availables.Any(av => av.Name == operationName
              && av.ElementKind.Name == entityName);
          }
          else
          {
            DSDefPermissions dsDefPerm = new DSDefPermissions();

            // Wykonaj zapytanie do BY
            CDALRequest request = null;
            // Operations are joined with ElementKinds on the element kind id so both names can be
            // filtered in one query.
            if (Result.Check(
                  _GetOperationsDALRequest(
                    dsDefPerm.EKOperations,
                    DALMaker.MakeSelectItems(
                      new DataTable[]{
                        dsDefPerm.EKOperations
                      },
                      new DataTable[]{
                        dsDefPerm.ElementKinds
                      }),
                    new List<IJoinCriteria>(new IJoinCriteria[]{
                      new CJoinCriteria(
                        dsDefPerm.ElementKinds,
                        dsDefPerm.EKOperations,
                        new DataColumn[] { dsDefPerm.ElementKinds.ElementKindIdColumn },
                        new DataColumn[] { dsDefPerm.EKOperations.ElementKindIdColumn },
                        SSJoinType.LeftInner)
                    }),
                    new List<ICondition>(new ICondition[] {
                      new CCondition(
                        dsDefPerm.EKOperations.NameColumn, 
                        operationName),
                      new CCondition(
                        dsDefPerm.ElementKinds.NameColumn,
                        entityName)
                    }),
                    null,
                    ResultSetModifiers.None,
                    out request
                  )).Error)
              return Result;
            IDALResult dalResult = DALFExec.ExecuteCmd(request);
            Result.Add(dalResult);
            // defined is true only when exactly one row comes back; zero rows and several matching
            // rows both give false.
            if (Result.Success)
              defined = (dalResult.ResultDataSet.Tables["LastJoinRead"].Rows.Count == 1);
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>Metoda sprawdza, czy dana operacja jest zdefiniowana</summary>
    /// <param name="operationId">identyfikator operacji</param>
    /// <param name="ekid">identyfikator struktury</param>
    /// <param name="defined">informacja, czy operacja zdefiniowana</param>
    public static IResult IsOperationDefined(IIdentifier operationId, IIdentifier ekid, out bool defined)
    {
      defined = false;
      CResult Result = EVRIVIKParamsValidator.Validate(
        FEKOperationsResources.IsOperationDefined,
        new CParamValidator("operationId", operationId, !CIdentifier.IsNullOrEmpty(operationId)),
        new CParamValidator("ekid", ekid, !CIdentifier.IsNullOrEmpty(ekid))
      );
      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          if (HideUnavailableOperations)
          {
            CAvailableOperation[] availables = null;
            if (Result.Check(GetAvailableOperations(out availables)).Error)
              return Result;
            // Operation identifier and element kind identifier are compared with Equals, so the
            // outcome follows the identifier type's equality.
            defined = availables.Any(av => Equals(av.Id, operationId)
              && Equals(av.ElementKind.Id, ekid));
          }
          else
          {
            DSDefPermissions dsDefPerm = new DSDefPermissions();

            // Wykonaj zapytanie do BY
            CDALRequest request = null;
            if (Result.Check(
                  _GetOperationsDALRequest(
                    dsDefPerm.EKOperations,
                    DALMaker.MakeSelectItems(
                      new DataTable[]{
                        dsDefPerm.EKOperations
                      },
                      new DataTable[]{
                        dsDefPerm.ElementKinds
                      }),
                    new List<IJoinCriteria>(new IJoinCriteria[]{
                      new CJoinCriteria(
                        dsDefPerm.ElementKinds,
                        dsDefPerm.EKOperations,
                        new DataColumn[] { dsDefPerm.ElementKinds.ElementKindIdColumn },
                        new DataColumn[] { dsDefPerm.EKOperations.ElementKindIdColumn },
                        SSJoinType.LeftInner)
                    }),
                    new List<ICondition>(new ICondition[] {
                      DALMaker.MakeIdentifierCondition(
                        operationId, 
                        dsDefPerm.EKOperations.OperationIdColumn,
                        dsDefPerm.EKOperations.GuidColumn),
                      DALMaker.MakeIdentifierCondition(
                        ekid,
                        dsDefPerm.ElementKinds.ElementKindIdColumn,
                        dsDefPerm.ElementKinds.GuidColumn)
                    }),
                    null,
                    ResultSetModifiers.None,
                    out request
                  )).Error)
              return Result;
            IDALResult dalResult = DALFExec.ExecuteCmd(request);
            Result.Add(dalResult);
            if (Result.Success)
              defined = (dalResult.ResultDataSet.Tables["LastJoinRead"].Rows.Count == 1);
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    public static IResult IsOperationDefined(string operationshortcut, IIdentifier ekid, out bool defined)
    {
      defined = false;
      CResult Result = EVRIVIKParamsValidator.Validate(
        FEKOperationsResources.IsOperationDefined,
        new CParamValidator("operationshortcut", operationshortcut, null, string.Empty),
        new CParamValidator("ekid", ekid, !CIdentifier.IsNullOrEmpty(ekid))
      );
      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          if (HideUnavailableOperations)
          {
            CAvailableOperation[] availables = null;
            if (Result.Check(GetAvailableOperations(out availables)).Error)
              return Result;
            // Shortcut and element kind identifier must both match a single available operation.
            defined = availables.Any(av => av.Shortcut == operationshortcut
              && Equals(av.ElementKind.Id, ekid));
          }
          else
          {
            DSDefPermissions dsDefPerm = new DSDefPermissions();

            // Wykonaj zapytanie do BY
            CDALRequest request = null;
            if (Result.Check(
                  _GetOperationsDALRequest(
                    dsDefPerm.EKOperations,
                    DALMaker.MakeSelectItems(
                      new DataTable[]{
                        dsDefPerm.EKOperations
                      },
                      new DataTable[]{
                        dsDefPerm.ElementKinds
                      }),
                    new List<IJoinCriteria>(new IJoinCriteria[]{
                      new CJoinCriteria(
                        dsDefPerm.ElementKinds,
                        dsDefPerm.EKOperations,
                        new DataColumn[] { dsDefPerm.ElementKinds.ElementKindIdColumn },
                        new DataColumn[] { dsDefPerm.EKOperations.ElementKindIdColumn },
                        SSJoinType.LeftInner)
                    }),
                    new List<ICondition>(new ICondition[] {
                      new CCondition(
                        dsDefPerm.EKOperations.ShortcutColumn, 
                        operationshortcut),
                      DALMaker.MakeIdentifierCondition(
                        ekid,
                        dsDefPerm.ElementKinds.ElementKindIdColumn,
                        dsDefPerm.ElementKinds.GuidColumn)
                    }),
                    null,
                    ResultSetModifiers.None,
                    out request
                  )).Error)
              return Result;
            IDALResult dalResult = DALFExec.ExecuteCmd(request);
            Result.Add(dalResult);
            if (Result.Success)
              defined = (dalResult.ResultDataSet.Tables["LastJoinRead"].Rows.Count == 1);
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;

    }

    /// <summary>
    /// Metoda sprawdza poprawność pól struktury IOperation </summary>
    /// <param name="oper">operacja</param>
    public static IResult ValidateOperation(IOperation oper, out bool b)
    {
      CResult Result = EVRIVIKParamsValidator.Validate(
        FEKOperationsResources.ValidateOperation);
      b = true;

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda do zapisywania operacji licencjonowanych, dla obsługi modułu Obsługa Modułów i Operacji </summary>
    /// <param name="operation">obiekt informacji operacji</param>
    public static IResult SaveOperation(IOperation operation)
    {
      CResult Result = EVRIVIKParamsValidator.Validate(
        FEKOperationsResources.SaveOperation,
        new CParamValidator("oper", operation, null)
      );
      if (Result.Error)
        return Result;

      // A second validation requires the element kind identifier to carry its integer part (the
      // Local flag), because the row stores ElementKindId as an integer.
      Result.Check(
        EVRIVIKParamsValidator.Validate(
          FEKOperationsResources.SaveOperation,
          new CParamValidator(
            "oper.ElementKindId",
            operation.ElementKindId,
            (!CIdentifier.IsNullOrEmpty(operation.ElementKindId) &&
            ((operation.ElementKindId.Kind & IdentifierKind.Local)
              == IdentifierKind.Local)))
        ));
      if (Result.Error)
        return Result;

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        using (TransScope TransScope = new TransScope())
        {
          // An operation without identifier, or one whose identifier finds no row, goes to
          // AddOperation instead of being updated.
          bool oper2Add = true;
          if (!CIdentifier.IsNullOrEmpty(operation.Id))
          {
            DSDefPermissions.EKOperationsDataTable resTable = new DSDefPermissions.EKOperationsDataTable();
            Result.Check(
              DALFExec.ExecuteCmd(
                  DALMaker.MakeReadRequest(
                    resTable,
                    new ICondition[] { 
                      DALMaker.MakeIdentifierCondition(
                          operation.Id,
                          resTable.OperationIdColumn,
                          resTable.GuidColumn) }
                  )));
            if (Result.Error)
              return Result;

            #region obsługa zapisu definicji operacji
            // The existing row is overwritten field by field, including OperationId and Guid taken
            // from operation.Id, and written back with the reserved save command inside the same
            // transaction scope.
            if (resTable.Rows.Count > 0)
            {
              oper2Add = false;
              DSDefPermissions.EKOperationsRow r =
                resTable.Rows[0] as DSDefPermissions.EKOperationsRow;
              r.Description = operation.Description;
              r.ElementKindId = operation.ElementKindId.IntId;
              r.Guid = operation.Id.GuidId;
              r.OperationId = operation.Id.IntId;
              r.Name = operation.Name;
              r.Shortcut = operation.Shortcut;
              Result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", resTable)));
            }
            #endregion
          }
          if (oper2Add)
            Result.Check(AddOperation(new IOperation[] { operation }, operation.ElementKindId));

          // Completion of the scope is requested only when the result has no errors, so a failed
          // update or add is not completed with it.
          if (Result.Success)
            TransScope.Complete();
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda dodaje definicję operacji, konieczne, aby móc ją zarejestrować.
    /// </summary>
    /// <param name="operations">definicje operacji licencjonowanych do zarejestrowania</param>
    /// <param name="entityName">nazwa elementu, do którego operacja się będzie odnosić</param>
    public static IResult AddOperation(IEnumerable<IOperation> operations, string entityName)
    {
      CResult Result = EVRIVIKParamsValidator.Validate(
        Lorvomex.Common.Defs.EVRIVIKUtility.FormatString(
        Resource.AddSEOperation,
        operations.ToString()),

        new CParamValidator("operations",
          new CEnumerableParam(operations,
            operations != null, null, CIdentifier.Empty)),
        new CParamValidator("entityName", entityName, null, string.Empty)
      );
      if (!Result.Success)
        return Result;
      // An empty sequence is a success with nothing written.
      if (new List<IOperation>(operations).Count < 1)
        return Result;

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // Odczytaj informacje o rejestracji struktury
          IIdentifier IdSeRegData;
          // The entity name is resolved to an element kind identifier first; when none is found,
          // the identifier overload fails its own validation.
          Result.Add(GetIdSeRegDataFromEntityName(entityName, out IdSeRegData));
          if (Result.Success)
            // Dodaj wskazaną operację
            Result.Add(AddOperation(operations, IdSeRegData));
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda dodaje definicję operacji, konieczne, aby móc ją zarejestrować.
    /// </summary>
    /// <param name="operations">definicje operacji licencjonowanych do zarejestrowania</param>
    /// <param name="elemKindId">identyfikator rodzaju elementu, do którego operacja się będzie odnosić</param>
    public static IResult AddOperation(IEnumerable<IOperation> operations, IIdentifier elemKindId)
    {
      CResult Result = EVRIVIKParamsValidator.Validate(
        Lorvomex.Common.Defs.EVRIVIKUtility.FormatString(
        Resource.AddSEOperation,
        operations.ToString()),

        new CParamValidator("operations",
          new CEnumerableParam(operations,
            operations != null, null, CIdentifier.Empty)),
        new CParamValidator("elemKindId", elemKindId,
          ((!CIdentifier.IsNullOrEmpty(elemKindId) &&
            (elemKindId.Kind & IdentifierKind.Local)
              == IdentifierKind.Local))));
      if (!Result.Success)
        return Result;
      if (new List<IOperation>(operations).Count < 1)
        return Result;

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          bool isSecured = false;
          // Operations may only be added to an element kind that is already secured; otherwise an
          // ElementKindNotSecuredException is returned and nothing is written.
          Result.Check(FPermissions.IsElementKindAlreadySecured(elemKindId, out isSecured));
          if (!isSecured)
          {
            Result.Add(new ElementKindNotSecuredException());
            return Result;
          }

          #region filtr listy operacji - pomijamy operacje już istniejące w systemie
          Dictionary<IOperation, DSDefPermissions.EKOperationsRow> newOperation =
            new Dictionary<IOperation, DSDefPermissions.EKOperationsRow>();

          DSDefPermissions.EKOperationsDataTable resTable = new DSDefPermissions.EKOperationsDataTable();

          foreach (IOperation item in operations)
          {
            DSDefPermissions.EKOperationsRow r;

            if (!CIdentifier.IsNullOrEmpty(item.Id))
            {
              IOperation oper = null;
              // The table is read directly, so operations hidden as unavailable also count as
              // existing here.
              DSDefPermissions.EKOperationsDataTable existTable = new DSDefPermissions.EKOperationsDataTable();
              // Looks up an existing operation by the item's identifier; a failed read stops the
              // whole add.
              if (!Result.Check(
                    DALFExec.ExecuteCmd(
                      DALMaker.MakeReadRequest(
                        existTable,
                        new ICondition[] {
                          DALMaker.MakeIdentifierCondition(item.Id, existTable.OperationIdColumn, existTable.GuidColumn) }
                      ))).Success)
                return Result;
              if (existTable.Rows.Count > 0)
                oper = new COperation(existTable.Rows[0]);
              if (oper != null)
              {
                // An existing operation bound to another element kind stops the add with an error,
                // and rows prepared for earlier items are not saved. One bound to the same kind is
                // reused: its stored identifier is copied into the item and no new row is made.
                if (oper.ElementKindId.IntId != elemKindId.IntId)
                {
                  Result.Add(new OperationsException(
                    String.Format("Operacja {0} już istnieje lecz jest powiązana z innym rodzajem elementu", oper.Name)));
                  return Result;

                }
                item.Id = oper.Id;
                continue;
              }
            }

            r = resTable.NewEKOperationsRow();
            r.ElementKindId = elemKindId.IntId;
            r.Name = item.Name;
            r.Shortcut = item.Shortcut;
            // The new row keeps the caller's Guid when the item has a non-empty one and gets a
            // fresh Guid otherwise; OperationId is not set here.
            r.Guid = !CIdentifier.IsNullOrEmpty(item.Id) && !(new Guid()).Equals(item.Id.GuidId) ? item.Id.GuidId : Guid.NewGuid();
            r.Description = item.Description;
            resTable.AddEKOperationsRow(r);
            // The dictionary is keyed by the operation object, so the same object listed twice
            // throws on the second Add; the exception is caught and lands in the result before
            // anything is saved.
            newOperation.Add(item, r);
            item.ElementKindId = elemKindId;
          }
          #endregion
          if (resTable.Count > 0)
          {
            if (!Result.Check(
                  DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", resTable))
                  ).Success)
              return Result;

            // Przekopiowanie uzyskanych identyfikatorów 
            foreach (IOperation o in operations)
              if (newOperation.ContainsKey(o))
              {
                // After the save, OperationId and Guid are read from each saved row and set as the
                // identifier of its operation, so callers see the identifiers of new operations.
                DSDefPermissions.EKOperationsRow r = newOperation[o];
                o.Id = new CIdentifier(r.OperationId, r.Guid);
              }

            lock (SessionData)
            {
              DateTime now = EVRIVIKDateTime.Now;
              // Dodaj wpis do sesyjnej kolekcji nowych rejestracji
              SessionData.LastAddedOperations.AddRange(
                newOperation.Values.Select(v => new Tuple<IIdentifier, DateTime>(new CIdentifier(v.OperationId, v.Guid), now))
              );
              // Entries older than nine minutes are dropped on every add; one added ten minutes
              // ago is removed, one added five minutes ago stays. LastAddedOperations applies the
              // same window when reading.
              DateTime nowMin9 = now.AddMinutes(-9);
              SessionData.LastAddedOperations.RemoveAll(t => t.Item2 < nowMin9);

              // The session cache is rebuilt so the new operations can be found at once, without
              // raising a change event here.
              RefreshOperations(false);

              // OperationChanged is raised with every input operation, reused ones included, and
              // not at all while FDatabase.Processing is set.
              if (!FDatabase.Processing)
                Result.Check(
                  InvokeOperationChanged(
                    new List<IOperation>(operations),
                    DataChangeType.Add
                  )
                );
            }
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }
    #endregion

    #region komponenty .NET - post
    /// <summary>
    /// Zdarzenie powiadamiające o dodaniu, modyfikacji lub usunięciu operacji licencjonowanych
    /// </summary>
    /// <remarks>
    ///   Uwaga: nie wystąpi w trakcie przetwarzania bazy danych (FDatabase.Processing).
    /// </remarks>
    public static event ResultEventHandler<OperationChangedEventArgs> OperationChanged
    {
      add
      {
        if (value != null)
        {
          try
          {
            lock (SessionData.OperationChangedHandlers)
            {
              // Handlers are stored per session, and one already registered is not added twice, so
              // a single removal detaches it. Failures are reported through Verify instead of
              // being thrown to the subscriber.
              if (!SessionData.OperationChangedHandlers.Contains(value))
                SessionData.OperationChangedHandlers.Add(value);
            }
          }
          catch (Exception ex)
          {
            EVRIVIKUtility.Verify(new CResult("OperationChanged.add", ex));
          }
        }
      }
      remove
      {
        if (value != null)
        {
          try
          {
            lock (SessionData.OperationChangedHandlers)
            {
              // Removing a handler that is not registered does nothing.
              if (SessionData.OperationChangedHandlers.Contains(value))
                SessionData.OperationChangedHandlers.Remove(value);
            }
          }
          catch (Exception ex)
          {
            EVRIVIKUtility.Verify(new CResult("OperationChanged.remove", ex));
          }
        }
      }
    }

    /// <summary>
    /// Metoda sprawdza, czy od wskazanej chwili zmieniły się dane operacji</summary>
    /// <param name="threshold">próg czasowy do odchaczania nowości</param>
    /// <returns> true - jeżeli dane operacji uległy zmianie </returns>
    public static bool Look4NewOpers(DateTime threshold)
    {
      bool isChanged = false;

      CResult currentCall = new CResult("Look4NewOpers");

      bool b;
      currentCall.Check(DALFRegistration.CommandExists(
        "EVRIVIKReservedAnyEntity"
        , "IsTableDataChanged"
        , out b
        ));
      // Returns false at once when the DAL has no IsTableDataChanged command for the reserved
      // entity.
      if (!b)
        return isChanged;

      IDALRequest request = new CDALRequest("IsTableDataChanged", new DataTable("EVRIVIKReservedAnyEntity"));
      request.Parameters.Add(new DALParameter("DataTable", DbType.String, "SSCommon.STEKOperations"));
      // The threshold is passed as the DateTime's default string form, so its text follows the
      // current culture.
      request.Parameters.Add(new DALParameter("DateTime", DbType.String, threshold.ToString()));

      IDALResult result = DALFExec.ExecuteCmd(request);
      currentCall.Check(result);
      // isChanged becomes true only when the result data holds a bool true under
      // IsTableDataChanged. Errors stay in the local result and are not reported to the caller,
      // which then just gets false.
      if (currentCall.Success)
        if (currentCall.ResultData != null
          && currentCall.ResultData.ContainsKey("IsTableDataChanged")
          && currentCall.ResultData["IsTableDataChanged"] != null
          && currentCall.ResultData["IsTableDataChanged"] is bool)
        {
          isChanged = (bool)currentCall.ResultData["IsTableDataChanged"];
          // A detected change rebuilds the session cache and raises OperationChanged with every
          // cached operation as Modify.
          if (isChanged)
            currentCall.Check(RefreshOperations(true));
        }

      return isChanged;
    }

    /// <summary>Metoda odświeża informację o wszystkich dostępnych identyfikatorach tej sesji</summary>
    /// <param name="invokeRequired">Odpal zdarzenia</param>
    public static IResult RefreshOperations(bool invokeRequired)
    {
      CResult Result = new CResult("RefreshOperations");
      lock (SessionData.OpersLockObj)
      {
        SessionData.AllOperations.Clear();
        // PrepareOperationsList receives the session field itself as its out argument, so it
        // replaces the field with a fresh list and fills that one; holders of the old list keep
        // its old contents. Both steps run under OpersLockObj.
        Result.Check(PrepareOperationsList(out SessionData.AllOperations));
      }
      // The event is raised after the lock is released, with a copy of the new list.
      if (invokeRequired)
        InvokeOperationChanged(new List<IOperation>(SessionData.AllOperations), DataChangeType.Modify);
      return Result;
    }

    /// <summary>
    /// Metoda wywołuje zdarzenie powiadamiające o zmianie operacji licencjonowanych
    /// </summary>
    /// <param name="operations">operacje, które ulegly zmianom</param>
    /// <param name="changeType">rodzaj zmiany operacji</param>
    private static IResult InvokeOperationChanged(IList<IOperation> operations, DataChangeType changeType)
    {
      return InvokeOperationChanged(new OperationChangedEventArgs(operations, changeType, null));
    }
    /// <summary>
    /// Metoda wywołuje zdarzenie powiadamiające o zmianie operacji licencjonowanych.
    /// </summary>
    private static IResult InvokeOperationChanged(OperationChangedEventArgs args)
    {
      CResult Result = EVRIVIKParamsValidator.Validate("Odpalenie zdarzenia powiadamiającego o zmianie operacji", new CParamValidator("args", args, null));
      if (!Result)
        return Result;
      try
      {
        // During database processing there is no cache rebuild and no notification at all.
        if (FDatabase.Processing)
          return Result;

        // The cache is rebuilt before handlers run, so they read the changed state from it.
        lock (SessionData.OpersLockObj)
        {
          Result.Check(PrepareOperationsList(out SessionData.AllOperations));
        }

        // Local handlers are passed to HandlersInvoker while the handler list is locked, so
        // registration and removal wait until dispatch has been started.
        lock (SessionData.OperationChangedHandlers)
        {
          Result.Check(
            HandlersInvoker.BeginInvoke(SessionData.OperationChangedHandlers, null, args)
          );
        }

        // Only changes made locally are published to other sessions. Arguments received from
        // another session carry RemoteNotification, so re-raising them here does not publish them
        // again and notifications cannot bounce between sessions.
        if (args.RemoteNotification == null && !FDatabase.Processing)
          // Powiadomienie zdalne wysyłane tylko dla zmian lokalnych
          Result.Check(HandlersInvoker.BeginInvoke(
            new NotifyRemoteServiceOperationChangedDelegate[] { NotifyRemoteServiceOperationChanged },
            args
            )
          );
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    #region powiadamianie o zmianach w bazie danych
    /// <summary>Obsługa powiadomienia o operacjach</summary>
    private static void OnRemoteNotificationAboutOperationChanged(
      object sender, ContextEventArgs args)
    {
      NotificationValue notify = args.Value as NotificationValue;
      if (notify != null)
      {
        // A notification this session published itself is ignored, since its change was already
        // handled locally.
        if (notify.GeneratedInThisSession)
          return;
        OperationChangedEventArgs ceArgs = notify.Value as OperationChangedEventArgs;
        if (ceArgs != null)
        {
          // Marking the arguments as remote is what stops InvokeOperationChanged from publishing
          // them again.
          ceArgs.RemoteNotification =
            RemoteNotificationInformation.FromNotificationValue(notify);
          CResult.Verify(InvokeOperationChanged(ceArgs));
        }
      }
    }

    /// <summary>Generacja powiadomienia</summary>
    private static void NotifyRemoteServiceOperationChanged(OperationChangedEventArgs args)
    {
      // Other sessions receive a new argument object built from args, under the same key and token
      // that SessionOpened subscribes with.
      CResult.Verify(
        FContext.SetValue(
          GE_OPERATION_CHANGED_KEY,
          new OperationChangedEventArgs(args),
          GE_OPERATION_CHANGED_TOKEN
        )
      );
    }
    #endregion
    #endregion

    #region komponenty .NET - get
    /// <summary>
    /// Metoda odczytuje identyfikatory ostatnio dodanych operacji
    /// </summary>
    internal static IResult LastAddedOperations(out List<IIdentifier> lastAdded)
    {
      CResult Result = new CResult("Sprawdzenie ostatnio dodanych operacji");
      lastAdded = new List<IIdentifier>();

      // Ostatnio dodane operację
      lock (SessionData)
      {
        // Only entries newer than nine minutes are returned and entries older than that are
        // removed; an entry exactly nine minutes old is neither returned nor removed.
        DateTime nowMin9 = EVRIVIKDateTime.Now.AddMinutes(-9);
        IEnumerable<IIdentifier> lastAddedOper =
            SessionData.LastAddedOperations.Where(last => last.Item2 > nowMin9).Select(last => last.Item1);
        lastAdded.AddRange(lastAddedOper);
        // Czyszczenie listy ostatnio dodanych operacji
        SessionData.LastAddedOperations.RemoveAll(t => t.Item2 < nowMin9);
      }
      return Result;
    }
    #endregion
    #endregion

    #region metody pomocnicze
    #region Add operation
    /// <summary>
    /// Metoda dodaje definicję operacji, konieczne, aby móc ją zarejestrować.
    /// </summary>
    /// <param name="operationName">nazwa operacji licencjonowanej do zarejestrowania</param>
    /// <param name="idSeRegData">identyfikator rejestracji struktury</param>
    /// <param name="operation">utworzona operacja</param>
    public static IResult AddOperation(string operationName, IIdentifier idSeRegData, out IOperation operation)
    {
      // The shortcut is formatted from the element kind identifier and the operation name with the
      // pattern {0}_{1}, so it depends on how the identifier formats itself.
      return AddOperation(
        EVRIVIKUtility.FormatString("{0}_{1}", idSeRegData, operationName),
        operationName,
        idSeRegData,
        out operation);
    }
    public static IResult AddOperation(string operationShortcut, string operationName, IIdentifier idSeRegData, out IOperation operation)
    {
      operation = null;
      CResult Result = EVRIVIKParamsValidator.Validate(
        Lorvomex.Common.Defs.EVRIVIKUtility.FormatString(Resource.AddSEOperation, operationName),
        new CParamValidator("operationShortcut", operationShortcut, null, string.Empty),
        new CParamValidator("operationName", operationName, null, string.Empty),
        new CParamValidator("idSeRegData", idSeRegData, null, CIdentifier.Empty)
      );
      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // A COperation built from shortcut and name goes through the batch AddOperation, which
          // fills its identifier on success. When the batch add fails without throwing, the
          // unsaved operation is still returned; only an exception resets it to null.
          operation = new COperation(operationShortcut, operationName);
          Result.Add(AddOperation(new IOperation[] { operation }, idSeRegData));
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
        operation = null;
      }
      return Result;
    }

    /// <summary>
    /// Metoda dodaje definicję operacji, konieczne, aby móc ją zarejestrować.
    /// </summary>
    /// <param name="operationName">nazwa operacji licencjonowanej do zarejestrowania</param>
    /// <param name="entityName">nazwa elementu, do którego operacja się będzie odnosić</param>
    /// <param name="operation">utworzona operacja</param>
    public static IResult AddOperation(string operationName, string entityName, out IOperation operation)
    {
      // Same pattern with the entity name in place of the identifier: the shortcut is formatted
      // from entity name and operation name with {0}_{1}.
      return AddOperation(
        EVRIVIKUtility.FormatString("{0}_{1}", entityName, operationName),
        operationName,
        entityName,
        out operation);
    }

    public static IResult AddOperation(string operationShortcut, string operationName, string entityName, out IOperation operation)
    {
      operation = null;
      CResult Result = EVRIVIKParamsValidator.Validate(
        Lorvomex.Common.Defs.EVRIVIKUtility.FormatString(Resource.AddSEOperation, operationName),
        new CParamValidator("operationShortcut", operationShortcut, null, string.Empty),
        new CParamValidator("operationName", operationName, null, string.Empty),
        new CParamValidator("entityName", entityName, null, string.Empty)
      );
      if (!Result.Success)
        return Result;

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          IIdentifier IdSeRegData;
          // The entity name is resolved to an element kind first, and only a successful lookup
          // reaches the identifier overload.
          Result.Add(GetIdSeRegDataFromEntityName(entityName, out IdSeRegData));
          if (Result.Success)
            Result.Add(
              AddOperation(
                operationShortcut,
                operationName,
                IdSeRegData,
                out operation)
              );
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
        operation = null;
      }
      return Result;
    }
    #endregion

    /// <summary>
    /// Metoda odczytuje definicję operacji
    /// </summary>
    /// <param name="entityName">nazwa elementu, do którego operacja się odnosi</param>
    /// <param name="operationName">nazwa operacji, którą mamy pobrać</param>
    /// <param name="operation">parametr, w którym zostanie zwrócona odczytana operacja</param>
    public static IResult GetOperation4Entity(string entityName, string operationName, out IOperation operation)
    {
      operation = null;
      CResult Result = EVRIVIKParamsValidator.Validate(
        EVRIVIKUtility.FormatString(Resource.AddSEOperation, entityName),
        new CParamValidator("entityName", entityName, null, string.Empty),
        new CParamValidator("operationName", operationName, null, string.Empty)
      );
      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DataTable temp = new DataTable();
          DSDefPermissions dsDefPerm = new DSDefPermissions();
          CDALRequest request = null;
          // Element kinds are matched on their Owner column, not their Name, together with the
          // operation name; the first returned row is taken.
          if (Result.Check(
                _GetOperationsDALRequest(
                  temp,
                  DALMaker.MakeSelectItems(
                    new DataTable[]{
                      dsDefPerm.EKOperations
                    },
                    new DataTable[]{
                      dsDefPerm.ElementKinds
                    }),
                  new List<IJoinCriteria>(new IJoinCriteria[]{
                      new CJoinCriteria(
                          dsDefPerm.ElementKinds,
                          dsDefPerm.EKOperations)
                  }),
                  new List<ICondition>(new ICondition[]{
                    new CCondition(dsDefPerm.ElementKinds.OwnerColumn, entityName),
                    new CCondition(dsDefPerm.EKOperations.NameColumn, operationName)
                  }),
                  null,
                  ResultSetModifiers.None,
                  out request
                )).Error)
            return Result;
          IDALResult idalResult = DALFExec.ExecuteCmd(request);
          Result.Add(idalResult);
          if (Result.Success)
          {
            // temp is replaced by the LastJoinRead table of the result; the empty table created
            // above only seeds the request.
            temp = idalResult.ResultDataSet.Tables["LastJoinRead"];
            if (temp.Rows.Count > 0)
              operation = new COperation(temp.Rows[0]);
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
        operation = null;
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje czytnik danych operacji
    /// </summary>
    /// <param name="entityName">nazwa elementu, do którego operacja się odnosi</param>
    /// <param name="operationsDR">parametr, w którym zostanie zwrócona odczytana operacja</param>
    public static IResult GetOperation4Entity(string entityName, out IEnumerable<CDROperation> operationsDR)
    {
      operationsDR = null;
      CResult Result = EVRIVIKParamsValidator.Validate(
        EVRIVIKUtility.FormatString(Resource.AddSEOperation, entityName),
        new CParamValidator("entityName", entityName, null, string.Empty)
      );
      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {

          DSDefPermissions dsDefPerm = new DSDefPermissions();
          CDALRequest request = null;
          if (Result.Check(
                _GetOperationsDALRequest(
                  dsDefPerm.ElementKinds,
                  DALMaker.MakeSelectItems(
                    new DataTable[]{
                      dsDefPerm.EKOperations
                    },
                    new DataTable[]{
                      dsDefPerm.ElementKinds
                    }),
                  new List<IJoinCriteria>(new IJoinCriteria[]{
                      new CJoinCriteria(
                          new DataColumn[] { dsDefPerm.ElementKinds.ElementKindIdColumn },
                          new DataColumn[] { dsDefPerm.EKOperations.ElementKindIdColumn },
                          SSJoinType.LeftInner)
                  }),
                  new List<ICondition>(new ICondition[]{
                    new CCondition(dsDefPerm.ElementKinds.NameColumn, entityName)
                  }),
                  null,
                  ResultSetModifiers.DataReader,
                  out request
                )).Error)
            return Result;
          IDALResult idalResult = DALFExec.ExecuteCmd(request);
          Result.Add(idalResult);
          if (Result.Error)
            return Result;
          // The enumerable wraps the open reader of the DAL result, so rows are read only as the
          // caller enumerates and the reader stays open until then. Element kinds are matched on
          // Name here, unlike the overload above.
          operationsDR = new DREnumerable<CDROperation>(idalResult.DataReader);
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
        operationsDR = null;
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje operacje
    /// </summary>
    /// <param name="entityName">nazwa elementu, do którego operacja się odnosi</param>
    /// <param name="operations">output - parametr, w którym zostaną zwrócone odczytane operacje</param>
    public static IResult GetOperation4Entity(string entityName, out List<IOperation> operations)
    {
      operations = new List<IOperation>();

      IEnumerable<CDROperation> operationsDR;

      // Delegates to the reader overload and drains it fully into COperation objects; a failed
      // read leaves the list empty.
      CResult Result = new CResult(GetOperation4Entity(entityName, out operationsDR));

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          if (Result.Success)
          {
            foreach (CDROperation item in operationsDR)
              operations.Add(item.Operation);
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }

      return Result;
    }

    /// <summary>
    /// Metoda odczytuje wszystkie operacje danego Zestawu
    /// </summary>
    /// <param name="setId">Zestaw Uprawnień</param>
    /// <param name="opers">Lista wszystkich operacji wskazanego zestawu</param>
    public static IResult GetAllOperationsForSet(IIdentifier setId, out List<IIdentifier> opers)
    {
      opers = new List<IIdentifier>();
      CResult Result = EVRIVIKParamsValidator.Validate("GetAllOperationsForSet");
      try
      {
        // The generic helper's result is returned directly, so only an exception from the locks or
        // the helper reaches the local result.
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
          return _GetAllOperationsForSet(setId, out opers, TransformOperDRToIIdentifier);
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje wszystkie operacje danego Zestawu
    /// </summary>
    /// <param name="setId">Zestaw Uprawnień</param>
    /// <param name="opers">Lista wszystkich operacji wskazanego zestawu</param>
    public static IResult GetAllOperationsForSet(IIdentifier setId, out List<IOperation> opers)
    {
      opers = new List<IOperation>();
      CResult Result = EVRIVIKParamsValidator.Validate("GetAllOperationsForSet");
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
          return _GetAllOperationsForSet(setId, out opers, TransformOperDRToIOperation);
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    private static IResult _GetAllOperationsForSet<TransformType>
      (IIdentifier setId, out List<TransformType> opers, DataRowTransformMethod<DSEffPermissions.EKOperationsRow, TransformType> transformRecordMethod)
    {
      opers = new List<TransformType>();
      CResult Result = EVRIVIKParamsValidator.Validate(
        Resource.GetAllOperations4Set,
        new CParamValidator("setId", setId, null, CIdentifier.Empty),
        new CParamValidator("transformRecordMethod", transformRecordMethod, null)
      );
      if (!Result.Success)
        return Result;

      try
      {
        DSDefPermissions dsDefPerm = new DSDefPermissions();
        CDALRequest request = null;
        // Outer joins walk from the set through its definition and element kinds to their
        // operations. Only the integer part of setId is used in the filter.
        if (Result.Check(
              _GetOperationsDALRequest(
                dsDefPerm.EKOperations,
                DALMaker.MakeSelectItems(
                  new DataTable[]{
                    dsDefPerm.EKOperations
                  },
                  new DataTable[]{
                    dsDefPerm.ElementKinds,
                    dsDefPerm.SetsDefs,
                    dsDefPerm.Sets
                  }),
                new List<IJoinCriteria>(new IJoinCriteria[]{
                  new CJoinCriteria(
                    new DataColumn[] { dsDefPerm.Sets.DefIdColumn },
                    new DataColumn[] { dsDefPerm.SetsDefs.DefIdColumn },
                    SSJoinType.LeftOuter),
                  new CJoinCriteria(
                    new DataColumn[] { dsDefPerm.SetsDefs.DefIdColumn },
                    new DataColumn[] { dsDefPerm.ElementKinds.SetDefIdColumn },
                    SSJoinType.LeftOuter),
                  new CJoinCriteria(
                    new DataColumn[] { dsDefPerm.ElementKinds.ElementKindIdColumn },
                    new DataColumn[] { dsDefPerm.EKOperations.ElementKindIdColumn },
                    SSJoinType.LeftOuter),
                }),
                new List<ICondition>(new ICondition[]{
                  new CCondition(dsDefPerm.Sets.IdColumn, setId.IntId)
                }),
                null,
                ResultSetModifiers.None,
                out request
              )).Error)
          return Result;
        IDALResult dalRes = DALFExec.ExecuteCmd(request);
        Result.Add(dalRes);

        if (Result.Success)
        {
          DSEffPermissions.EKOperationsDataTable dT =
            new DSEffPermissions.EKOperationsDataTable();
          // Rows are merged into the effective-permissions operations table with preserveChanges
          // true and MissingSchemaAction.AddWithKey, so columns from the joined tables are added
          // to the schema rather than dropped, and each row reaches the transform as a typed row.
          dT.Merge(dalRes.ResultDataSet.Tables["LastJoinRead"],
            true, MissingSchemaAction.AddWithKey);
          foreach (DSEffPermissions.EKOperationsRow r in dT.Rows)
          {
            TransformType oper;
            transformRecordMethod(r, out oper);
            opers.Add(oper);
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    private static void TransformOperDRToIIdentifier(DSEffPermissions.EKOperationsRow row, out IIdentifier id)
    {
      id = new CIdentifier(row.OperationId, row.Guid);
    }
    private static void TransformOperDRToIOperation(DSEffPermissions.EKOperationsRow row, out IOperation oper)
    {
      oper = new COperation(row);
    }

    /// <summary>
    /// Metoda odczytuje wszystkie operacje danego elementu
    /// </summary>
    /// <param name="elemId">Identyfikator elementu</param>
    /// <param name="opers">Output - Lista wskazanych operacji danego elementu</param>
    public static IResult GetAllOperationsForElement(IIdentifier elemId, out List<IIdentifier> opers)
    {
      opers = new List<IIdentifier>();
      CResult Result = EVRIVIKParamsValidator.Validate("GetAllOperationsForElement");
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
          Result.Check(_GetAllOperationsForElement(elemId, out opers, TransformOperDRToIIdentifier));
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje wszystkie operacje danego elementu
    /// </summary>
    /// <param name="elemId">Identyfikator elementu</param>
    /// <param name="opers">Output - Lista wskazanych operacji danego elementu</param>
    public static IResult GetAllOperationsForElement(IIdentifier elemId, out List<IOperation> opers)
    {
      opers = new List<IOperation>();
      CResult Result = EVRIVIKParamsValidator.Validate("GetAllOperationsForElement");
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
          return _GetAllOperationsForElement(elemId, out opers, TransformOperDRToIOperation);
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    private static IResult _GetAllOperationsForElement<TransformType>
      (IIdentifier elemId, out List<TransformType> opers, DataRowTransformMethod<DSEffPermissions.EKOperationsRow, TransformType> transformRecordMethod)
    {
      opers = new List<TransformType>();
      CResult Result = EVRIVIKParamsValidator.Validate(
        Resource.GetAllOperations4Element,
        new CParamValidator("elemId", elemId, null, CIdentifier.Empty),
        new CParamValidator("transformRecordMethod", transformRecordMethod, null)
      );
      if (!Result.Success)
        return Result;

      try
      {
        DSDefPermissions dsDefPerm = new DSDefPermissions();
        CDALRequest request = null;
        // An element's kind links it to every operation of that kind; only elemId.IntId is used in
        // the filter.
        if (Result.Check(
              _GetOperationsDALRequest(
                new DataTable(),
                DALMaker.MakeSelectItems(
                  new DataTable[]{
                    dsDefPerm.Elements,
                    dsDefPerm.EKOperations
                  }),
                new List<IJoinCriteria>(new IJoinCriteria[]{
                  new CJoinCriteria(
                      new DataColumn[] { dsDefPerm.Elements.ElementKindIdColumn },
                      new DataColumn[] { dsDefPerm.EKOperations.ElementKindIdColumn },
                      SSJoinType.LeftOuter)
                }),
                new List<ICondition>(new ICondition[]{
                  new CCondition(dsDefPerm.Elements.ElementIdColumn, elemId.IntId)
                }),
                null,
                ResultSetModifiers.None,
                out request
              )).Error)
          return Result;

        IDALResult dalRes = DALFExec.ExecuteCmd(request);
        Result.Add(dalRes);
        // Rows are transformed only when the DAL call itself succeeded.
        if (dalRes.Success)
        {
          DSEffPermissions.EKOperationsDataTable dT = new DSEffPermissions.EKOperationsDataTable();
          dT.Merge(dalRes.ResultDataSet.Tables["LastJoinRead"], true, MissingSchemaAction.AddWithKey);
          foreach (DSEffPermissions.EKOperationsRow r in dT.Rows)
          {
            TransformType oper;
            transformRecordMethod(r, out oper);
            opers.Add(oper);
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>Metoda odczytuje rodzaje elementów dla zadanych operacji</summary>
    public static IResult GetElementKindOfOperations(IEnumerable<IIdentifier> operations, out Dictionary<IIdentifier, IIdentifier> ekOfOpers)
    {
      ekOfOpers = new Dictionary<IIdentifier, IIdentifier>();
      CResult Result = EVRIVIKParamsValidator.Validate(FEKOperationsResources.GetElementKindOfOperations,
        new CParamValidator("operations", new CEnumerableParam(operations, operations != null, null, CIdentifier.Empty)));
      if (!Result.Success)
        return Result;

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          List<int> operIds = new List<int>();
          foreach (IIdentifier oper in operations)
            if ((oper.Kind & IdentifierKind.Local) == 0)
            {
              // Identifiers without an integer part are completed in place by SupplyOperationId,
              // so the caller's identifier objects gain their integer ids; the query below filters
              // by integer ids only.
              Result.CheckAndVerify(SupplyOperationId(oper));
              operIds.Add(oper.IntId);
            }
            else
              operIds.Add(oper.IntId);

          StructTree.Struct.DataSetStruct dataSet = new StructTree.Struct.DataSetStruct();
          // Column aliases give fixed names to read back: operation id and Guid, element kind id
          // and Guid.
          IDALRequest request = DALMaker.MakeJoinReadRequest(null,
            new IResultColumn[]{
                new CResultColumn(dataSet.EKOperations.OperationIdColumn, "OperId"),
                new CResultColumn(dataSet.EKOperations.GuidColumn, "OperGuid"),
                new CResultColumn(dataSet.ElementKinds.ElementKindIdColumn, "EKId"),
                new CResultColumn(dataSet.ElementKinds.GuidColumn, "EKGuid") },
            new IJoinCriteria[]{
                new CJoinCriteria(new DataColumn[] { dataSet.ElementKinds.ElementKindIdColumn },
                                new DataColumn[] { dataSet.EKOperations.ElementKindIdColumn }, SSJoinType.LeftInner) },
            new CCondition[]{
                new CCondition(dataSet.EKOperations.OperationIdColumn, SSOperationType.In, operIds) }
          );
          IDALResult dalResult = DALFExec.ExecuteCmd(request);
          Result.Add(dalResult);

          // Both identifiers of each row are rebuilt with their Guids parsed from the string form
          // of the column value.
          if (Result.Success)
            foreach (DataRow row in dalResult.ResultDataSet.Tables["LastJoinRead"].Rows)
              ekOfOpers.Add(
                new CIdentifier(Convert.ToInt32(row["OperId"]), new Guid(Convert.ToString(row["OperGuid"]))),
                new CIdentifier(Convert.ToInt32(row["EKId"]), new Guid(Convert.ToString(row["EKGuid"]))));
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje wszystkie operacje danego rodzaju elementu
    /// </summary>
    /// <param name="ekId">Id Rodzaju elementu</param>
    /// <param name="opers">Output - Lista wskazanych operacji danego rodzaju elementu</param>
    public static IResult GetAllOperationsForElementKind(IIdentifier ekId, out List<IIdentifier> opers)
    {
      opers = new List<IIdentifier>();
      CResult Result = EVRIVIKParamsValidator.Validate("GetAllOperationsForelementKind");
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
          return _GetAllOperationsForElementKind(ekId, out opers, TransformOperDRToIIdentifier);
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje wszystkie operacje danego rodzaju elementu
    /// </summary>
    /// <param name="ekId">Id rodzaju elementu</param>
    /// <param name="opers">Output - Lista wskazanych operacji danego rodzaju elementu</param>
    public static IResult GetAllOperationsForElementKind(IIdentifier ekId, out List<IOperation> opers)
    {
      opers = new List<IOperation>();
      CResult Result = EVRIVIKParamsValidator.Validate("GetAllOperationsForelementKind");
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
          Result.Check(_GetAllOperationsForElementKind(ekId, out opers, TransformOperDRToIOperation));
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    private static IResult _GetAllOperationsForElementKind<TransformType>
      (IIdentifier ekId, out List<TransformType> opersForElemKind, DataRowTransformMethod<DSEffPermissions.EKOperationsRow, TransformType> transformRecordMethod)
    {
      opersForElemKind = new List<TransformType>();
      CResult Result = EVRIVIKParamsValidator.Validate(
        Resource.GetAllOperations4Element,
        new CParamValidator("transformRecordMethod", transformRecordMethod, null)
      );
      if (!Result.Success)
        return Result;

      try
      {
        // Przewidywalnie nie wiemy jaka jest wartość identyfikatora
        IIdentifier itmp;
        // Any identifier whose kind is not exactly Local, including one that has both parts, is
        // resolved through FElementKind and its integer id is written back into the caller's
        // object; a failed lookup goes to Verify rather than into the result.
        if (ekId.Kind != IdentifierKind.Local)
        {
          EVRIVIKUtility.Verify(FElementKind.GetElementKindId(ekId, out itmp));
          ekId.IntId = itmp.IntId;
        }

        DSEffPermissions.EKOperationsDataTable dataTable =
          new DSEffPermissions.EKOperationsDataTable();
        CDALRequest request = null;
        // Filters the effective operations table on the element kind's integer id; handler
        // conditions or the available-id filter are added by _GetOperationsDALRequest.
        if (Result.Check(
              _GetOperationsDALRequest(
                dataTable,
                null,
                null,
                new List<ICondition>(new ICondition[]{
                  new CCondition(
                    dataTable.ElementKindIdColumn,
                    SSOperationType.Equal,
                    ekId.IntId)
                }),
                null,
                ResultSetModifiers.None,
                out request
              )).Error)
          return Result;
        IDALResult idalResult = DALFExec.ExecuteCmd(request);
        Result.Add(idalResult);
        if (Result.Success)
        {
          dataTable.Merge(idalResult.ResultDataSet.Tables["LastJoinRead"]);
          foreach (DSEffPermissions.EKOperationsRow r in dataTable.Rows)
          {
            TransformType oper;
            transformRecordMethod(r, out oper);
            opersForElemKind.Add(oper);
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }
  
    /// <summary>
    /// Metoda odczytuje wszystkie operacje w systemie
    /// </summary>
    /// <param name="operations">parameter komendy DAL - operation - otwarta forma odczytowa danych, 
    /// którą się używa DataReader'a do pobiernia definicji operacji</param>
    public static IResult GetAllOperations(out DREnumerable<COperation> operations)
    {
      operations = null;
      CResult Result = EVRIVIKParamsValidator.Validate(FEKOperationsResources.GetAllOperations);
      if (Result.Error)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DSEffPermissions.EKOperationsDataTable resTable = new DSEffPermissions.EKOperationsDataTable();
          CDALRequest request = null;
          // No conditions of its own: the reader returns every operation that passes the
          // availability or handler conditions added by _GetOperationsDALRequest.
          if (Result.Check(
                _GetOperationsDALRequest(
                  resTable,
                  null,
                  null,
                  null,
                  null,
                  ResultSetModifiers.DataReader,
                  out request
                )).Error)
            return Result;
          IDALResult dalResult = DALFExec.ExecuteCmd(request);
          Result.Add(dalResult);
          if (Result.Success)
            operations = new DREnumerable<COperation>(dalResult.DataReader);
          else
            operations = null;
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje operacje o zadanych skrótach
    /// </summary>
    /// <param name="operations">parametr komendy DAL - operation - otwarta forma odczytowa danych,
    /// którą się używa DataReader'a do pobiernia definicji operacji</param>        
    /// <param name="shortcuts">skróty operacji</param>
    public static IResult GetOperationsByShortcuts(ICollection<string> shortcuts, out DREnumerable<COperation> operations)
    {
      operations = null;
      CResult Result = EVRIVIKParamsValidator.Validate(
        "Pobranie operacji o zadanych skrótach",
        new CParamValidator("shortuts", shortcuts, null),
        new CParamValidator("shortuts.Count", shortcuts.Where(s => !String.IsNullOrEmpty(s)).Count(), 0)
      );
      if (Result.Error)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DSEffPermissions.EKOperationsDataTable res = new DSEffPermissions.EKOperationsDataTable();
          // Null and empty shortcuts are dropped before the IN condition is built; the result is a
          // reader-backed enumerable, read as the caller enumerates.
          CCondition cond =
            new CCondition(res.ShortcutColumn,
              SSOperationType.In,
              shortcuts.Where(s => !String.IsNullOrEmpty(s)).ToArray()
            );

          // Wykonaj zapytanie do BY
          CDALRequest request = null;
          if (Result.Check(
                _GetOperationsDALRequest(
                  res,
                  null,
                  null,
                  new List<ICondition>(new ICondition[]{ cond }),
                  null,
                  ResultSetModifiers.DataReader,
                  out request
                )).Error)
            return Result;
          IDALResult dalResult = DALFExec.ExecuteCmd(request);
          Result.Add(dalResult);

          if (Result.Success)
            operations = new DREnumerable<COperation>(dalResult.DataReader);
          else
            operations = null;
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje operacje o zadanych identyfikatorach
    /// </summary>
    /// <param name="operations">parametr komendy DAL - operation - otwarta forma odczytowa danych,
    /// którą się używa DataReader'a do pobiernia definicji operacji</param>        
    /// <param name="ids">identyfikatory operacji</param>
    public static IResult GetOperationsByIdentifiers(ICollection<IIdentifier> ids, out DREnumerable<COperation> operations)
    {
      operations = null;
      CResult Result = EVRIVIKParamsValidator.Validate(
        "Pobranie operacji o zadanych skrótach",
        new CParamValidator("shortuts", ids, null),
        new CParamValidator("shortuts.Count", ids.Where(id => !CIdentifier.IsNullOrEmpty(id)).Count(), 0)
      );
      if (Result.Error)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DSEffPermissions.EKOperationsDataTable eKOperations = new DSEffPermissions.EKOperationsDataTable();

          // Null and empty identifiers are dropped, and DALMaker builds one condition covering the
          // integer ids and Guids of the rest.
          ICondition cond =
            DALMaker.MakeIdentifiersCondition(
              ids.Where(id => !CIdentifier.IsNullOrEmpty(id)).ToArray(),
              eKOperations.OperationIdColumn,
              eKOperations.GuidColumn,
              SSOperationType.In
            );

          // Wykonaj zapytanie do BY
          CDALRequest request = null;
          if (Result.Check(
                _GetOperationsDALRequest(
                  eKOperations,
                  null,
                  null,
                  new List<ICondition>(new ICondition[]{ cond }),
                  null,
                  ResultSetModifiers.DataReader,
                  out request
                )).Error)
            return Result;
          IDALResult dalResult = DALFExec.ExecuteCmd(request);
          Result.Add(dalResult);

          if (Result.Success)
            operations = new DREnumerable<COperation>(dalResult.DataReader);
          else
            operations = null;

        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda kasuje listę operacji </summary>
    /// <param name="operations">operacje do usunięcia</param>
    /// <param name="entityName">nazwa elementu, do którego operacja się odnosi</param>
    public static IResult DeleteOperation(List<IIdentifier> operations, string entityName)
    {
      CResult Result = EVRIVIKParamsValidator.Validate(
        Lorvomex.Common.Defs.EVRIVIKUtility.FormatString(Resource.AddSEOperation, operations.ToString()),
        new CParamValidator("operations", new CEnumerableParam(operations, operations != null, null, CIdentifier.Empty)),
        new CParamValidator("entityName", entityName, null, string.Empty)
      );
      if (!Result.Success)
        return Result;
      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          IIdentifier IdSeRegData;
          Result.Add(
            GetIdSeRegDataFromEntityName(
              entityName, 
              out IdSeRegData));
          if (Result.Success)
            Result.Add(
              DeleteOperation(
                operations,
                IdSeRegData));
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda kasuje listę operacji </summary>
    /// <param name="operationsIds">operacje do usunięcia</param>
    /// <param name="elemKindId">identyfikator elementu, do którego operacja się odnosi</param>
    public static IResult DeleteOperation(List<IIdentifier> operationsIds, IIdentifier elemKindId)
    {
      CResult Result = EVRIVIKParamsValidator.Validate(
        Lorvomex.Common.Defs.EVRIVIKUtility.FormatString(Resource.AddSEOperation, operationsIds.ToString()),
        new CParamValidator("operations", new CEnumerableParam(operationsIds, operationsIds != null, null, CIdentifier.Empty)),
        new CParamValidator("elemKindId", elemKindId, null, CIdentifier.Empty)
      );
      if (!Result.Success)
        return Result;

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DSDefPermissions.EKOperationsDataTable table = new DSDefPermissions.EKOperationsDataTable();
          // Only the integer part of each identifier is used, through IIdentifier2Int.
          List<int> ids = operationsIds.ConvertAll<int>(IIdentifier2Int);
          CDALRequest request = null;
          if (Result.Check(
                _GetOperationsDALRequest(
                  table,
                  null,
                  null,
                  new List<ICondition>(new ICondition[]{
                    new CCondition(
                      table.ElementKindIdColumn, 
                      SSOperationType.Equal,
                      elemKindId.IntId),
                    new CCondition(
                      table.OperationIdColumn,
                      SSOperationType.In,
                      ids)
                  }),
                  null,
                  ResultSetModifiers.None,
                  out request
                )).Error)
            return Result;

          IDALResult dalResult = DALFExec.ExecuteCmd(request);
          List<IOperation> oldOperations = new List<IOperation>();
          if (Result.Check(dalResult).Success)
          {
            table.Merge(dalResult.ResultDataTable);
            foreach (DataRow dr in table.Rows)
            {
              oldOperations.Add(new COperation(dr));
              // Each row read is first turned into a COperation for the event and then marked
              // deleted, so the save below deletes exactly these rows.
              dr.Delete();
            }

            DataTable delRows = table.GetChanges();

            // When nothing matched, an error is recorded, yet the save and the Delete event still
            // follow, the event with an empty list.
            if (delRows == null || delRows.Rows.Count == 0)
              Result.Add(new Exception("Nie usunieto operacji"));

            Result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", table));

            if (!FDatabase.Processing)
              Result.Check(InvokeOperationChanged(oldOperations, DataChangeType.Delete));
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }
    private static int IIdentifier2Int(IIdentifier id)
    {
      return id.IntId;
    }

    public static IResult CompareOperations(IOperation oper1, IOperation oper2, out bool result)
    {
      result = false;
      CResult Result = EVRIVIKParamsValidator.Validate("FEKOperations.CompareOperations",
        new CParamValidator("oper1", oper1, null), new CParamValidator("oper2", oper2, null));

      if (Result.Error)
        return Result;

      try
      {
        using (FLoginService.AcquireLogonLockIf(true))
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // Identical references compare equal; otherwise description, element kind id, id, name
          // and shortcut must each compare as zero through SafeCompare.
          if (ReferenceEquals(oper1, oper2))
            result = true;
          else
          {
            if (EVRIVIKUtility.SafeCompare(oper1.Description, oper2.Description) == 0
              && EVRIVIKUtility.SafeCompare(oper1.ElementKindId, oper2.ElementKindId) == 0
              && EVRIVIKUtility.SafeCompare(oper1.Id, oper2.Id) == 0
              && EVRIVIKUtility.SafeCompare(oper1.Name, oper2.Name) == 0
              && EVRIVIKUtility.SafeCompare(oper1.Shortcut, oper2.Shortcut) == 0)
              result = true;
          }
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    #region event `OperationsReading`
    /// <summary>Pozwala na rejestrację warunków agregujących do listy odczytu operacji</summary>
    public static event EventHandler<OperationsReadingEventArgs> OperationsReading
    {
      add
      {
        if (value != null)
        {
          try
          {
            lock (SessionData)
            {
              // Registering the same handler twice, or removing one that is not registered, raises
              // an OperationsException that is reported through Verify rather than thrown to the
              // caller. The list is guarded by the session object, the same lock _ReadConditions
              // holds while calling these handlers.
              if (SessionData.OperationsReadingHandlers.Contains(value))
                throw new OperationsException("Metoda jest już zarejestrowana");
              SessionData.OperationsReadingHandlers.Add(value);
            }
          }
          catch (Exception ex)
          {
            EVRIVIKUtility.Verify(new CResult("RegisterForOperationsReading", ex));
          }
        }
      }
      remove
      {
        if (value != null)
        {
          try
          {
            lock (SessionData)
            {
              if (SessionData.OperationsReadingHandlers.Contains(value))
                SessionData.OperationsReadingHandlers.Remove(value);
              else
                throw new OperationsException("Metoda nie była rejestrowana");
            }
          }
          catch (Exception ex)
          {
            EVRIVIKUtility.Verify(new CResult("UnregisterFromOperationsReading", ex));
          }
        }
      }
    }
    #endregion
    #endregion

    #region Wewnętrzny mechanizm
    #region metody pochodzące z BLOperations

    #region globalne ustawienia
    /// <summary>
    /// Informacja, czy serwis operacji działa w trybie on-line
    /// </summary>
    public static bool OnlinePermissions
    {
      get
      {
        // Online behaviour needs an initialized session, no database processing under way and the
        // online licensing setting; during FDatabase.Processing every query falls back to the
        // plain database path.
        return IsInitialized()                     && // dla zainicjalizowanego serwisu
               !FDatabase.Processing               && // niezapętlenie wewnętrze - performance :o)
               FTemporaryOnlineLicencing.Settings.Online; // licencje dostepne są jako zdalny manager
      }
    }
    public static bool HideUnavailableOperations
    {
      // Hiding also needs the separate HideUnavailableOperations setting; when it holds, lookups
      // answer from the available set and queries get an IN filter on available operation ids.
      get { return OnlinePermissions && FTemporaryOnlineLicencing.Settings.HideUnavailableOperations ; }
    }
    #endregion

    #region synchronizacja operacji do nie-bydowych i bydowych środków
    /// <summary>Metoda odczytuje informacje o licencjach dostępnych w ramach danej sesji i umieszcza je w sesji struktury</summary>
    private static IResult _ReadSessionOperations()
    {
      CResult Result = new CResult("Odczyt operacji sesyjnych serwisu operacji");
      try
      {
        // The cache is rebuilt under OpersLockObj; PrepareOperationsList replaces the field with a
        // new list as it fills it.
        lock (SessionData.OpersLockObj)
        {
          SessionData.AllOperations.Clear();
          Result.Check(PrepareOperationsList(out SessionData.AllOperations));
        }
      }
      catch (Exception ex)
      {
        T.TraceError(ex.Message, "_ReadSessionOperations");
        // When the ThrowCacheExceptions application setting exists, with any value, the exception
        // is rethrown to the caller of Initialize; otherwise the read is tried once more if the
        // cache came out empty.
        if (System.Configuration.ConfigurationManager.AppSettings.Get("ThrowCacheExceptions") != null)
        {
          Result.Add(ex);
          throw ex;
        }
        else
        {
          // Spróbuj jeszcze raz odczytać informacje o licencjach
          if (!SessionData.AllOperations.Any())
            Result.Check(PrepareOperationsList(out SessionData.AllOperations));
        }
      }
      return Result;
    }
    /// <summary>
    /// Returns the list PrepareOperationsList hands back, which is the session cache list itself
    /// rather than a separate copy; errors go to Verify.
    /// </summary>
    private static List<CAvailableOperation> GetOperationsList()
    {
      List<CAvailableOperation> result;
      EVRIVIKUtility.Verify(PrepareOperationsList(out result));
      return result;
    }

    /// <summary>
    /// Metoda pozyskuje informację o wszystkich dostępnych operacjach
    /// </summary>
    private static IResult PrepareOperationsList(out List<CAvailableOperation> listOfOps)
    {
      CResult Result = new CResult("Przygotowanie operacji sesyjnych serwisu operacji");
      try
      {
        // When the caller passes the session field as the out argument, this assignment already
        // replaces the session cache with an empty list, and the loop below fills that list
        // through the field.
        listOfOps = new List<CAvailableOperation>();
        DSEffPermissions.EKOperationsDataTable eKOperations = new DSEffPermissions.EKOperationsDataTable();
        StructTree.Struct.DataSetStruct.ElementKindsDataTable eKElementKinds = new StructTree.Struct.DataSetStruct.ElementKindsDataTable();

        // Every operation row is read through a reader with no conditions, so neither availability
        // nor OperationsReading handlers limit what the cache holds.
        IDALResult dalRes =
          DALFExec.ExecuteCmd(
            new CDALRequest(eKOperations, ResultSetModifiers.DataReader, new ICondition[0]));
        Result.Add(dalRes);

        if (Result.Success)
        {
          DREnumerable<COperation> dtopers = new DREnumerable<COperation>(dalRes.DataReader);
          Dictionary<int, StructTree.Struct.CElementKind> idEK = new Dictionary<int, Lorvomex.Common.StructTree.Struct.CElementKind>();
          foreach (COperation o in dtopers)
          {
            // Each operation becomes a CAvailableOperation entry in the session cache, and its
            // integer element kind id is collected once for a single follow-up query.
            SessionData.AllOperations.Add(new CAvailableOperation(o, null, false));
            if (!idEK.ContainsKey(o.ElementKindId.IntId))
              idEK.Add(o.ElementKindId.IntId, null);
          }
          #region odczyt definicji elementów dla operacji
          // All needed element kinds come back in one IN query and are placed into the map by
          // their integer id.
          dalRes =
            DALFExec.ExecuteCmd(
              new CDALRequest(eKElementKinds,
                ResultSetModifiers.DataReader,
                new CCondition(eKElementKinds.ElementKindIdColumn, SSOperationType.In, idEK.Keys.ToArray())));
          Result.Add(dalRes);
          foreach (StructTree.Struct.CElementKind ek in
                                      new DREnumerable<StructTree.Struct.CElementKind>(dalRes.DataReader))
            if (idEK.ContainsKey(ek.Id.IntId))
              idEK[ek.Id.IntId] = ek;

          // Every key of the map was added from the operations themselves, so the lookup always
          // finds a key; an element kind missing from the query result leaves null there, and that
          // operation gets a null ElementKind, which GetAllOperationsWithElementKindFromCache then
          // skips.
          foreach (CAvailableOperation o in SessionData.AllOperations)
            if (idEK.ContainsKey(o.ElementKindId.IntId))
              o.ElementKind = idEK[o.ElementKindId.IntId];
            else
              // Niemożliwe
              Result.Add("Błąd odczytu rodzaju elementu powiązanego z operacją o skrócie '{0}'", o.Shortcut);
          #endregion
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      // The out argument always receives the session list; after an exception it holds whatever
      // was filled before the failure.
      listOfOps = SessionData.AllOperations;
      return Result;
    }

    /// <summary>
    /// Metoda pozyskuje informację o wszystkich dostępnych operacjach
    /// </summary>
    public static IResult GetAllOperationsWithElementKindFromCache(
      out List<Tuple<COperation, CElementKind>> operations)
    {
      CResult Result = new CResult("FEKOperations.GetAllOperationsWithElementKindFromCache");
      operations = null;

      if (!Result.Check(Initialize()))
        return Result;

      try
      {
        lock (SessionData.OpersLockObj)
        {
          // Operations whose element kind could not be read are left out; the rest are returned as
          // new COperation and CElementKind objects built under OpersLockObj.
          operations = new List<Tuple<COperation, CElementKind>>(
            SessionData.AllOperations.Where(ao => ao.ElementKind != null)
            .Select(ao => new Tuple<COperation, CElementKind>(new COperation(ao), new CElementKind(ao.ElementKind))));
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda odczytuje operacje z pamięci sesji.
    /// </summary>
    public static IResult GetAllOperationsCached(out COperation[] operations)
    {
      CResult Result = new CResult("FEKOperations.GetAllOperationsCached");
      operations = null;

      if (!Result.Check(Initialize()))
        return Result;

      try
      {
        lock (SessionData.OpersLockObj)
        {
          // Every cached operation, available or not, is returned as a new COperation object.
          operations = SessionData.AllOperations.Select(o => new COperation(o)).ToArray();
        }
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda pozyskuje dostępnych w aktualnie ustawionej funkcjonalności operacji
    /// </summary>
    internal static IResult GetAvailableOperations(out CAvailableOperation[] availableIds)
    {
      CResult Result = new CResult("Odczyt synchronizacji między operacjami a funkcjonalnościami");
      availableIds = null;

      if (!Result.Check(Initialize()))
        return Result;

      // Initialize makes sure the cache exists, then _ReadAvailableOperationsIds refreshes the
      // availability flags when needed, before the available entries are taken under OpersLockObj.
      if (Result.Check(_ReadAvailableOperationsIds(false)).Error)
        return Result;

      lock (SessionData.OpersLockObj)
      {
        // The array holds the cached CAvailableOperation objects themselves; a later forced
        // availability read changes their Available flags in place.
        availableIds = SessionData.AllOperations.Where(o => o.Available).Select(o => o).ToArray();
      }

      return Result;
    }
    private static IResult _ReadAvailableOperationsIds(bool force)
    {
      CResult Result = new CResult("Odczyt synchronizacji między operacjami a funkcjonalnościami");

      // A provider call is made when forced, when the session force flag is set (after setup,
      // invalidation or logoff), or when no cached operation is currently marked available.
      if (force || SessionData.ForceReadAvaialbleOperations || !SessionData.AllOperations.Any(o => o.Available))
      {
        if (SessionData.FunctionalityPermissionsProvider == null)
        {
          Result.Add(new UsersGeneralException("Serwis powiązań między funkcjonalnościami modułów a uprawnieniami jest niedostępny."));
          return Result;
        }

        PermissionId[] permissions = null;
        try
        {
          // A provider failure becomes a warning and leaves all flags and the force flag as they
          // were, so the next read tries again.
          permissions = SessionData.FunctionalityPermissionsProvider.GetAllAvailablePermissions();
        }
        catch (Exception ex)
        {
          Result.Add(new EVRIVIKWarning(ex));
        }

        if (permissions != null)
        {
          // Operations match a permission by Guid in one join and by shortcut in another. For
          // permission (Guid G1, shortcut A) and cached operations X (G1, B), Y (G2, A) and Z (G3,
          // C), X matches by Guid, Y by shortcut, and Z is not marked available.
          List<CAvailableOperation> opers1 = SessionData.AllOperations.Join(
              permissions,
              g => g.Id.GuidId,
              p => p.Guid,
              (g, p) => g).ToList();
          List<CAvailableOperation> opers2 = SessionData.AllOperations.Join(
              permissions,
              g => g.Shortcut,
              p => p.Shortcut,
              (g, p) => g).ToList();

          CAvailableOperation[] avOpers1 = opers1.ToArray();
          CAvailableOperation[] avOpers2 = opers2.ToArray();

          lock (SessionData.OpersLockObj)
          {
            // A forced read clears every flag first, so permissions that were withdrawn drop out.
            // The matches are then applied only when no entry is marked available at this point.
            if (force || SessionData.ForceReadAvaialbleOperations)
              foreach (CAvailableOperation o in SessionData.AllOperations)
                o.Available = false;

            SessionData.ForceReadAvaialbleOperations = false;

            if (!SessionData.AllOperations.Any(o => o.Available))
            {
              foreach (CAvailableOperation o in avOpers1)
                o.Available = true;

              foreach (CAvailableOperation o in avOpers2)
                o.Available = true;
            }
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Rejestracja powiązań między uprawnieniem (w sensie online licencing) a domyślnymi funkcjonalnościami programu
    /// </summary>
    /// <param name="permissionShortcuts">skróty uprawnień do rejestracji</param>
    public static IResult RegisterPermissionRelations(IEnumerable<string> permissionShortcuts)
    {
      CResult Result = EVRIVIKParamsValidator.Validate("Powiązanie uprawnienia z domyślną funkcjonalnością",
        new CParamValidator("permissionShortcuts", permissionShortcuts, null));

      if (Result.Error)
        return Result;

      if (Result.Check(Initialize()).Error)
        return Result;

      // Outside online licensing mode nothing is registered and the result is successful.
      if (!FTemporaryOnlineLicencing.Settings.Online)
        return Result;

      if (SessionData.FunctionalityPermissionsProvider == null)
      {
        Result.Add(new UsersGeneralException("Serwis powiązań między funkcjonalnościami modułów a uprawnieniami jest niedostępny."));
        return Result;
      }

      try
      {
        // Null and empty shortcuts are skipped; each of the others goes to the provider as a
        // FunctionalityPermission built from two empty strings and the shortcut.
        SessionData.FunctionalityPermissionsProvider.RegisterRelations(
          permissionShortcuts
          .Where(s => !String.IsNullOrEmpty(s))
          .Select(s => new FunctionalityPermission(String.Empty, String.Empty, s)).ToArray()
        );
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Kasowanie powiązań między uprawnieniem (w sensie online licencing) a domyślnymi funkcjonalnościami programu
    /// </summary>
    /// <param name="permissionShortcuts">skróty uprawnień do rejestracji</param>
    public static void UnregisterPermissionRelations(IEnumerable<string> permissionShortcuts)
    {
      // Without a provider or input this does nothing, and any exception is swallowed, so it never
      // reports a failure.
      if (SessionData.FunctionalityPermissionsProvider == null || permissionShortcuts == null)
        return;
      try
      {
        SessionData.FunctionalityPermissionsProvider.RemoveModuleRelations(
          permissionShortcuts
          .Where(s => !String.IsNullOrEmpty(s))
          .Select(s => new FunctionalityPermission(String.Empty, String.Empty, s)).ToArray()
        );
      }
      catch
      {
      }
    }

    /// <summary>
    /// Rejestracja powiązań między uprawnieniem (w sensie online licencing) a domyślnymi funkcjonalnościami programu
    /// </summary>
    /// <param name="permissionGuids">identyfikatory uprawnień do rejestracji</param>
    public static IResult RegisterPermissionRelations(IEnumerable<Guid> permissionGuids)
    {
      CResult Result = EVRIVIKParamsValidator.Validate("Powiązanie uprawnienia z domyślną funkcjonalnością",
        new CParamValidator("permissionGuids", permissionGuids, null));

      if (Result.Error)
        return Result;

      if (Result.Check(Initialize()).Error)
        return Result;

      if (!FTemporaryOnlineLicencing.Settings.Online)
        return Result;

      if (SessionData.FunctionalityPermissionsProvider == null)
      {
        Result.Add(new UsersGeneralException("Serwis powiązań między funkcjonalnościami modułów a uprawnieniami jest niedostępny."));
        return Result;
      }
      try
      {
        // Same registration keyed by Guid, with Guid.Empty values skipped.
        SessionData.FunctionalityPermissionsProvider.RegisterRelations(
          permissionGuids
          .Where(s => s != Guid.Empty)
          .Select(s => new FunctionalityPermission(String.Empty, String.Empty, s)).ToArray()
        );
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Kasowanie powiązań między uprawnieniem (w sensie online licencing) a domyślnymi funkcjonalnościami programu
    /// </summary>
    /// <param name="permissionGuids">identyfikatory uprawnień do rejestracji</param>
    public static void UnregisterPermissionRelations(IEnumerable<Guid> permissionGuids)
    {
      // Guid variant of the unregistration, with the same silent handling of a missing provider,
      // null input and exceptions.
      if (SessionData.FunctionalityPermissionsProvider == null || permissionGuids == null)
        return;
      try
      {
        SessionData.FunctionalityPermissionsProvider.RemoveModuleRelations(
          permissionGuids
          .Where(s => s != Guid.Empty)
          .Select(s => new FunctionalityPermission(String.Empty, String.Empty, s)).ToArray()
        );
      }
      catch
      {
      }
    }
    #endregion

    #region uprawnienia
    /// <summary>Metoda usuwa z tabeli wiersze wskazujące na operacje niedostępne w ramach licencji</summary>
    /// <param name="table2Filer">tabela do przefiltrowania</param>
    /// <param name="operColumnName">nazwa kolumny z identyfikatorem operacji</param>
    public static IResult GetOnlyAvailablePermissionsRows(DataTable table2Filer, string operColumnName)
    {
      // The operation column must exist and hold int values, since rows are matched against the
      // integer ids of available operations.
      CResult Result = EVRIVIKParamsValidator.Validate("Filtrowanie praw",
        new CParamValidator("table2Filer", table2Filer, null),
        new CParamValidator("operColumnName", operColumnName, null),
        new CParamValidator("table2Filer_operColumnName", "Niewłaściwa nazwa kolumny z id operacji",
          operColumnName, table2Filer.Columns.Contains(operColumnName)),
        new CParamValidator("table2Filer_operColumnName", "Niewłaściwy typ kulmny",
          operColumnName, table2Filer.Columns[operColumnName].DataType == typeof(int)));

      if (Result.Error)
        return Result;

      // An empty table returns at once without reading availability.
      if (table2Filer.Rows.Count == 0)
        return Result;

      CAvailableOperation[] availables = null;
      if (Result.Check(GetAvailableOperations(out availables)).Error)
        return Result;

      // A left outer join of rows with available operations flags each row without a match for
      // deletion. A row holding 7 is kept when an available operation has IntId 7; a row holding
      // 9, or DBNull, is deleted.
      foreach (var o in table2Filer.AsEnumerable()
        .GroupJoin(
          availables,
          t => t[operColumnName],
          a => a.Id.IntId,
          (t, pair) => new { Row = t, Pair = pair })
        .SelectMany(
          d => d.Pair.DefaultIfEmpty(),
          (d, av) => new { Row = d.Row, ToDelete = av == null })
        )
        if (o.ToDelete)
          o.Row.Delete();

      // AcceptChanges removes the deleted rows from the table for good and marks the remaining
      // rows unchanged, so these deletions cannot later be saved back to the database.
      table2Filer.AcceptChanges();
      return Result;
    }
    /// <summary>
    /// Uwaga: używane wewnętrznie - podczas wykonywania zapytania na kolei tabel SSXXX blokuje się do odczytu tabelę struktury - a metoda wymaga takiego dostępu
    /// </summary>
    public static IResult ReadConditions(out IList<ICondition> readConditions)
    {
      // Public entry to _ReadConditions; every call gets a newly built list of new condition
      // objects.
      return _ReadConditions(out readConditions);
    }
    /// <summary> Metoda odczytuje warunki aktywności operacji przeniesione na wskazaną tabelę. </summary>
    /// <param name="table">Obiekt data table - używany wzorcowo do odczytu warunków aktywności bieżącego wiersza</param>
    /// <param name="readConditions">Tablica odczytanych warunków - generycznych, nie powiązanych z ADO.NET</param>
    public static IResult ReadConditionsForTable(DataTable table, out IList<ICondition> readConditions)
    {
      readConditions = new List<ICondition>();
      CResult Result = EVRIVIKParamsValidator.Validate("ReadConditionsForTable",
        new CParamValidator("operations", table, null));
      if (!Result.Success)
        return Result;

      IList<ICondition> input = null;
      // The condition list is read once and each entry is rebound to the given table through
      // CloneWithAnotherTable; null entries are skipped.
      if (Result.Check(_ReadConditions(out input)).Error)
        return Result;

      // przełóż warunki pracujące na tablicy BSOperations
      // na warunki przydatne tabelom SS
      foreach (ICondition c in input)
        if (c != null)
          readConditions.Add(c.CloneWithAnotherTable(table));
      return Result;
    }

    /// <summary>
    /// Metoda wybiera operacje dostępne on-line spośród wskazanych
    /// </summary>
    /// <param name="operationIds">identyfikatory operacji</param>
    /// <param name="availableOperations">operacje dostępne</param>
    public static IResult ExtractOnlineAvailables(IEnumerable<IIdentifier> operationIds, out IOperation[] availableOperations)
    {
      availableOperations = new IOperation[0];
      CResult Result = new CResult("ExtractOnlineAvailables");

      // A null input returns an empty array with a successful result.
      if (operationIds == null)
        return Result;

      if (Result.Check(Initialize()).Error)
        return Result;

      try
      {
        CAvailableOperation[] availables = null;
        if (Result.Check(GetAvailableOperations(out availables)).Error)
          return Result;
        // Przefiltruj uprawnienia w/g elementu kontekstu zdarzenia
        IEnumerable<COperation> dataList = 
          availables
          .Join(
            operationIds,
            av => av.Id,
            o => o,
            (av, o) => new COperation(av));
        // Available entries are joined with the requested identifiers through the identifier
        // type's equality; each match becomes a new COperation, and unavailable or unknown
        // identifiers are dropped.
        IOperation[] opers = dataList.ToArray<COperation>();
        availableOperations = opers;
      }
      catch (Exception ex)
      {
        Result.Add(ex);
      }
      return Result;
    }

    /// <summary>
    /// Metoda wybiera identyfikatory operacji dostępnych on-line spośród wskazanych
    /// </summary>
    /// <param name="operationIds">identyfikatory operacji</param>
    /// <param name="availableIds">identyfikatory operacji dostępnych</param>
    public static IResult ExtractOnlineAvailables(IEnumerable<IIdentifier> operationIds, out IIdentifier[] availableIds)
    {
      availableIds = new IIdentifier[0];
      IOperation[] operations = null;

      CResult Result = new CResult("ExtractOnlineAvailables");
      if (Result.Check(ExtractOnlineAvailables(operationIds, out operations)).Error)
        return Result;

      // Reduces the extracted operations to their identifiers; on error the array stays empty.
      availableIds = operations.Select(o => o.Id).ToArray<IIdentifier>();
      return Result;
    }

    /// <summary>Metoda pozyskuje warunki aktywności operacji</summary>
    /// <param name="readConditions">return list of the conversion</param>
    private static IResult _ReadConditions(out IList<ICondition> readConditions)
    {
      readConditions = new List<ICondition>();
      CResult Result = new CResult("_ReadConditions");
      // No conditions are produced during database processing or before a firm is logged on, so
      // callers then query without any operation filter.
      if (FDatabase.Processing || FApplication.State != ApplicationState.FirmLoggedOn)
        return Result;

      lock (SessionData)
      {
        // With hiding on, the only condition is an IN on the integer ids of available operations,
        // built on the definitions table.
        if (HideUnavailableOperations)
        {
          CAvailableOperation[] free = null;
          if (Result.Check(GetAvailableOperations(out free)).Error)
            return Result;

          // Przefiltruj uprawnienia w/g elementu kontekstu zdarzenia
          DSDefPermissions.EKOperationsDataTable table = new DSDefPermissions.EKOperationsDataTable();
          readConditions.Add(new CCondition(table.OperationIdColumn, SSOperationType.In,
            free.Select(av => av.Id.IntId).ToArray<int>()));
          return Result;
        }

        // W opcji w pamięci sesji - przechowuj licznik ostatniego odczytu warunków
        // Warunki mogą się zmieniać w zależności od aktywności domeny zdarzenia.
        bool currentLogging = FLoginService.IsAnyUserLoggedIn();
        // Handler conditions are cached for five seconds and collected again sooner only when the
        // login status changed. After a read at time t, a call at t plus 3 seconds under the same
        // status reuses the cache, while one at t plus 6 seconds asks the handlers again.
        if (!currentLogging.Equals(SessionData.LastTimeOfTheReadConditionsWithLoginStatus.Key)
          || ((DateTime.Now.Ticks - SessionData.LastTimeOfTheReadConditionsWithLoginStatus.Value.Ticks) > new TimeSpan(0, 0, 5).Ticks))
        {
          // Handlers run in registration order against one shared argument object while the
          // session lock is held; the first failing handler stops the refresh, leaving the old
          // conditions and timestamp in place.
          OperationsReadingEventArgs args = new OperationsReadingEventArgs();
          foreach (EventHandler<OperationsReadingEventArgs> del in SessionData.OperationsReadingHandlers)
            if (!Result.Check(HandlersInvoker.Invoke(del, null, args)).Success)
              return Result;

          // Conditions are stored as new CCondition objects built from the handlers' ones and
          // handed out below as further new objects, so callers never hold the cached instances.
          SessionData.OperationsReadingConditions.Clear();
          if (args.Conditions != null)
            foreach (ICondition c in args.Conditions)
              SessionData.OperationsReadingConditions.Add(new CCondition(c));
          SessionData.LastTimeOfTheReadConditionsWithLoginStatus =
            new KeyValuePair<bool, DateTime>(currentLogging, DateTime.Now);
        }
        foreach (CCondition cond in SessionData.OperationsReadingConditions)
          readConditions.Add(new CCondition(cond));
      }

      return Result;
    }

    /// <summary>Metoda przygotowuje zapytanie odczytujące licencje/operacje</summary>
    private static IResult _GetOperationsDALRequest(DataTable table, IResultColumn[] resCols, IList<IJoinCriteria> extJoins, IList<ICondition> extConditions, IList<IOrderedCol> extOrderedCols, ResultSetModifiers resultSetModifiers, out CDALRequest request)
    {
      CResult Result = new CResult("_GetOperationsDALRequest");
      request = null;
      // A null table yields a successful result with a null request.
      if (table == null)
        return Result;

      DSDefPermissions dsDefPerm = null;
      // Reuses the table's own DSDefPermissions data set when it has one, so joins and columns
      // refer to the same schema objects as the caller's table; otherwise a new data set is made.
      if (table.DataSet != null && table.DataSet is DSDefPermissions)
        dsDefPerm = (DSDefPermissions)table.DataSet;
      else
        dsDefPerm = new DSDefPermissions();

      // Without explicit result columns, all columns of the operations table are selected.
      if (resCols == null || resCols.Length == 0)
        resCols = CDALRequest.GetResCols(true, dsDefPerm.EKOperations).ToArray<IResultColumn>();

      List<IJoinCriteria> opJoin = new List<IJoinCriteria>();
      List<ICondition> opConds = new List<ICondition>();
      List<IOrderedCol> opOrdRes = new List<IOrderedCol>();

      List<ICondition> extraConditions = new List<ICondition>();
      // With hiding on, the available-id IN condition is added to the caller's own condition list,
      // creating one when none was passed; handler conditions are not read in this branch.
      if (HideUnavailableOperations)
      {
        CAvailableOperation[] free = null;
        if (Result.Check(GetAvailableOperations(out free)).Error)
          return Result;

        if (extConditions == null)
          extConditions = new List<ICondition>();
        // operacje wyświetlane na podstawie aktualnie zdefiniowanej polityki widzialności elementów
        extConditions.Add(new CCondition(dsDefPerm.EKOperations.OperationIdColumn, SSOperationType.In,
          free.Select(av => av.Id.IntId).ToArray<int>()));
      }
      else
      {
        // Otherwise handler conditions from _ReadConditions go first in the merged list, followed
        // by the caller's conditions.
        IList<ICondition> conds = null;
        if (Result.Check(_ReadConditions(out conds)).Error)
          return Result;
        if (conds != null && conds.Count > 0)
          extraConditions.AddRange(conds);
      }

      if (extConditions != null)
        extraConditions.AddRange(extConditions);

      // MergeRequestParameters combines the data set, caller joins, conditions, ordering and
      // result columns into the op lists the request is built from.
      DALMaker.MergeRequestParameters(
          dsDefPerm,
          null,
          extJoins,
          extraConditions,
          extOrderedCols,
          null,
          null,
          resCols,
          opJoin,
          opConds,
          opOrdRes,
          null,
          null
        );

      // The request targets the given table and uses the merged lists; resultSetModifiers is what
      // makes callers receive a reader instead of a filled data set.
      request =
        new CDALRequest(
          table,
          null,
          resCols.ToArray<IResultColumn>(),
          opJoin.ToArray<IJoinCriteria>(),
          opConds.ToArray<ICondition>(),
          opOrdRes.ToArray<IOrderedCol>(),
          null,
          null,
          resultSetModifiers
       );
      return Result;
    }

    /// <summary>
    /// Metoda operacji DAL zwracająca czytnik danych operacji
    /// </summary>
    /// <param name="dtOpersForRequest">źródło danych dla wyników zapytania</param>
    /// <param name="operationIdColName">nazwa kolumny operacji w źródle</param>
    /// <param name="requestTable">tabela zapytania</param>
    /// <param name="requestTableoperIdColName">nazwa kolumny operacji w zapytaniu</param>
    /// <param name="resCols">ograniczenie zwracanych atrybutów</param>
    /// <param name="conds">ograniczenie zapytania</param>
    /// <param name="joins">ograniczenie zapytania</param>
    /// <param name="aggregates">agregacja zapytania</param>
    /// <param name="modifiers">modyfikatory zbioru wynikowego zapytania</param>
    /// <param name="resultTable">odczytane dane, przefiltrowane w/g dostępności operacji</param>
    internal static IResult _DoPermissionsDALReadRequest(
        DataTable dtOpersForRequest,
        string operationIdColName,
        DataTable requestTable,
        string requestTableoperIdColName,
        IResultColumn[] resCols,
        List<ICondition> conds,
        IJoinCriteria[] joins,
        IAggregate[] aggregates,
        ResultSetModifiers modifiers,
        out DataTable resultTable)
    {
      CResult Result = new CResult("_DoPermissionsDALReadRequest");
      resultTable = null;

      // Exactly one filter is applied. Without online permissions, or with no result-set modifier,
      // the shared conditions are rebound to dtOpersForRequest and appended to the caller's conds
      // list before the query.
      if (!OnlinePermissions || modifiers == ResultSetModifiers.None)
      {
        IList<ICondition> readConditions = null;
        if (Result.Check(FEKOperations.ReadConditionsForTable(dtOpersForRequest, out readConditions)).Error)
          return Result;
        if (readConditions != null && readConditions.Count > 0)
          conds.AddRange(readConditions);
      }

      IDALResult res =
        DALFExec.ExecuteCmd(
          new CDALRequest(
            requestTable, 
            null, 
            resCols, 
            joins, 
            conds, 
            null,
            aggregates, 
            null, 
            modifiers
            )
          );

      if (Result.Check(res).Error)
        return Result;

      // With online permissions and a modifier, the rows are filtered after the query instead, by
      // deleting those whose requestTableoperIdColName value is not an available operation id.
      if (OnlinePermissions && modifiers != ResultSetModifiers.None)
        if (Result.Check(
            FEKOperations.GetOnlyAvailablePermissionsRows(
              res.ResultDataSet.Tables["LastJoinRead"],
              requestTableoperIdColName)).Error
            )
          return Result;

      // The LastJoinRead table is returned; when rows were filtered after the query, the deleted
      // rows are already gone from it.
      resultTable = res.ResultDataSet.Tables["LastJoinRead"];
      return Result;
    }
    #endregion
    #endregion
    #endregion
  }
}
