/*
 * Keeps a per-session list of module and functionality code pairs registered as OLE modules, and
 * answers licence questions by passing them to services resolved from FServiceLocator. Most
 * queries about a functionality use the code "Main" for a module's primary functionality.
 * GetModuleLicenceState and CheckModuleLicenceState turn the use manager's functionality use state
 * into an event value or an exception. The named-user checks find the permission operations linked
 * to a functionality, count their granted users and throw when the licence limit is exceeded.
 * InitializeInSession hooks those checks into user login.
 */
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.Resources;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
using System;
using System.Linq;
using System.Collections.Generic;
using Lorvomex.Common.Application;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Licencing
{
  public static class FOnlineLicencing
  {
    /// <summary>
    /// Holds one session's registered OLE pairs, each stored as (module code, functionality code);
    /// SessionData keeps a single instance per session.
    /// </summary>
    private class CSessionData
    {
      public List<Tuple<string, string>> OLEModulesFunctionalities = new List<Tuple<string, string>>();
    }
    /// <summary>
    /// Looks the data up in the current session under the key "FOnlineLicencing", the class's type
    /// name. On the first access in a session it creates and stores an empty instance, so callers
    /// never get null and later calls in that session share the same list.
    /// </summary>
    private static CSessionData SessionData
    {
      get
      {
        string key = typeof(FOnlineLicencing).Name;
        CSessionData sessionData = FCommonServer.CurrentSession.GetData<CSessionData>(key);
        if (sessionData == null)
        {
          sessionData = new CSessionData();
          FCommonServer.CurrentSession[key] = sessionData;
        }
        return sessionData;
      }
    }
    /// <summary>
    /// Zapisuje w sesji kody modułów, które funkcjonują
    /// jako obiekty OLE
    /// </summary>
    public static IResult RegisterOLEModules(IEnumerable<Tuple<string, string>> modules)
    {
      var result = new CResult("RegisterOLEModules");

      // A null or empty sequence returns a result with nothing added and no error recorded.
      if (modules == null || !modules.Any())
        return result;

      try
      {
        // The lock on the shared list keeps registration and AreCOMLicencesRegistered in the same
        // session from interleaving. Pairs whose module or functionality code is null or empty are
        // dropped, but duplicates are kept. Any exception is added to the returned result instead
        // of being thrown.
        lock (SessionData.OLEModulesFunctionalities)
        {
          SessionData.OLEModulesFunctionalities.AddRange(modules.Where(m => !string.IsNullOrEmpty(m.Item1) && !string.IsNullOrEmpty(m.Item2)));
        }

      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }
    /// <summary>
    /// Sprawdza czy w sesji są licencje zdefiniowane dla zarejestrowanych
    /// funkcjonalności OLE
    /// </summary>
    public static bool AreCOMLicencesRegistered()
    {
      var result = false;

      lock (SessionData.OLEModulesFunctionalities)
      {
        // A pair counts only if three things hold: its module code, with ";" appended, is found in
        // KnownCOMModuleCodes (for example "ABC" is looked for as "ABC;"); the use manager reports
        // the pair as registered; and the module's licence has an enabled functionality with that
        // code. Any() stops at the first match, and an empty list gives false. Exceptions from the
        // service getters are not caught here.
        result = (from m in SessionData.OLEModulesFunctionalities
                  where LResources.KnownCOMModuleCodes.Contains(m.Item1 + ";") &&
                    FunctionalitiesUseManager.IsModuleFunctionalityRegistered(m.Item1, m.Item2)
                  select m).Any(pair =>
                  {
                    // A module with no licence makes this pair count as not licensed rather than
                    // failing the whole check.
                    var module_licence = LicencingManager.GetModuleLicence(pair.Item1);
                    if (module_licence != null)
                      return (module_licence.Functionalities.Any(f => f.Enabled && f.Code == pair.Item2));
                    return false;
                  });
      }
      return result;
    }
    /// <summary>
    /// Inicjalizuje mechanizmy licencjonowania w instancji usługi
    /// </summary>
    public static void InitializeInSession()
    {
      // This is a normal event subscription, so each call adds another handler and every login
      // then runs the check once more.
      FLoginService.UserLoggingOn += FLoginService_UserLoggingOn;
    }

    /// <summary>
    /// Runs on login. It does nothing while FDatabase.Processing is set or when online licencing is
    /// off, and it skips client id "ADM". Otherwise it runs every named-user limit check. A limit
    /// breach or any other exception goes into the returned result and is not thrown, so its effect
    /// on the login depends on how the event raiser uses the result.
    /// </summary>
    private static IResult FLoginService_UserLoggingOn(object sender, EventArgs args)
    {
      var result = new CResult("FOnlineLicencing.FLoginService_UserLoggingOn");
      try
      {
        if (FDatabase.Processing)
          return result;

        if (!FTemporaryOnlineLicencing.Settings.Online)
          return result;

        if (!string.Equals(FEnvironment.Commons.ClientId, "ADM"))
          CheckAllNamedUserLicencesLimits();
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }
    #region Licensing
    /// <summary>
    /// Zwraca licencję modułu lub zgłasza wyjątek, gdy usługa na serwerze licencji jest niedostępna.
    /// </summary>
    public static Licence GetModuleLicence(string moduleCode)
    {
      // A missing manager throws. The manager's own return value is passed back unchecked and may
      // be null for an unlicensed module.
      var provider = FServiceLocator.GetInstance<ILicencingManager>();
      if (provider == null)
        throw new Exception("Manager licencji online jest niedostępny");

      return provider.GetModuleLicence(moduleCode);
    }
    /// <summary>
    /// Pobiera z obiektu zarządzającego listę uzyskanych licencji modułów lub zgłasza wyjątek, gdy usługa na serwerze licencji jest niedostępna.
    /// </summary>
    public static Licence[] GetAvailableLicences()
    {
      var provider = FServiceLocator.GetInstance<ILicencingManager>();
      if (provider == null)
        throw new Exception("Manager licencji online jest niedostępny");

      return provider.GetAvailableLicences();
    }
    public static Functionality GetModuleMainFunctionality(string moduleCode)
    {
      return GetModuleFunctionality(moduleCode, "Main");
    }
    public static Functionality GetModuleFunctionality(string moduleCode, string functionalityCode)
    {
      return FunctionalitiesService.GetModuleFunctionality(moduleCode, functionalityCode);
    }
    /// <summary>
    /// Returns null when the module has no such functionality; otherwise it reads the named value
    /// from that functionality.
    /// </summary>
    public static IntValue GetModuleFunctionalityIntValue(string moduleCode, string functionalityCode, string valueKey)
    {
      var mainFunc = FunctionalitiesService.GetModuleFunctionality(moduleCode, functionalityCode);
      if (mainFunc != null)
        return mainFunc.GetIntValue(valueKey);
      return null;
    }
    /// <returns>Wartość parametru liczbowego</returns>
    public static int? GetModuleFunctionalityIntValueInt(string moduleCode, string functionalityCode, string valueKey)
    {
      var mainFunc = FunctionalitiesService.GetModuleFunctionality(moduleCode, functionalityCode);
      if (mainFunc != null)
        return mainFunc.GetIntValueInt(valueKey);
      return null;
    }
    /// <returns>Wartość parametru liczbowego</returns>
    public static int? GetModuleMainFunctionalityIntValueInt(string moduleCode, string valueKey)
    {
      return GetModuleFunctionalityIntValueInt(moduleCode, "Main", valueKey);
    }
    public static StringValue GetModuleFunctionalityStringValue(string moduleCode, string functionalityCode, string valueKey)
    {
      var mainFunc = FunctionalitiesService.GetModuleFunctionality(moduleCode, functionalityCode);
      if (mainFunc != null)
        return mainFunc.GetStringValue(valueKey);
      return null;
    }
    public static bool IsModuleMainFunctionalityAvailable(string moduleCode)
    {
      return FunctionalitiesService.IsModuleFunctionalityAvailable(moduleCode, "Main");
    }
    public static bool IsModuleFunctionalityAvailable(string moduleCode, string functionalityCode)
    {
      return FunctionalitiesService.IsModuleFunctionalityAvailable(moduleCode, functionalityCode);
    }
    /// <summary>
    /// Works in two branches. When "Main" is not registered with the use manager, the state comes
    /// from the functionality itself. When it is registered, the use manager's usage state is
    /// mapped instead. Any exception, including a missing use manager, yields Unknown.
    /// </summary>
    public static LicenceEventType GetModuleLicenceState(string moduleCode)
    {
      try
      {
        var uman = FServiceLocator.GetInstance<IFunctionalitiesUseManager>();
        if (uman == null)
          throw new Exception("Zarządca wykorzystywania funkcjonalności modułów jest niedostępny");

        if (uman == null)
          return LicenceEventType.LicenceNotFound;

        if (!uman.IsModuleFunctionalityRegistered(moduleCode, "Main"))
        {
          // Checks run in order: a missing functionality gives LicenceNotFound, an available one
          // gives ValidLicence, a disabled one gives InvalidLicence, and an expired date gives
          // ExpiredLicence. An enabled, unexpired but unavailable functionality falls through to
          // Unknown.
          var func = FunctionalitiesService.GetModuleFunctionality(moduleCode, "Main");
          if (func == null)
            return LicenceEventType.LicenceNotFound;

          if (func.IsAvailable())
            return LicenceEventType.ValidLicence;

          if (!func.Enabled)
            return LicenceEventType.InvalidLicence;

          // Only calendar dates are compared, so a ValidTo of today is still not expired, while
          // one of yesterday is.
          if (func.ValidTo.Date < DateTime.Now.Date)
            return LicenceEventType.ExpiredLicence;

          return LicenceEventType.Unknown;
        }

        //sprawdź czy nie została osiągnięta liczba użytkowników dla funkcjonalności
        var result = uman.GetFunctionalityUseState(moduleCode, "Main");

        // Use states not listed here fall through to the final Unknown.
        switch (result)
        {
          case FunctionalityUseState.ToMuchUsage:
            return LicenceEventType.ToManyUsersLoggedOn;
          case FunctionalityUseState.NoRights:
            return LicenceEventType.NoPermissionToModule;
          case FunctionalityUseState.NotFound:
            return LicenceEventType.LicenceNotFound;
          case FunctionalityUseState.Error:
            return LicenceEventType.FindingLicenceError;
          case FunctionalityUseState.Unknown:
            return LicenceEventType.Unknown;
          case FunctionalityUseState.Expired:
            return LicenceEventType.ExpiredLicence;
          case FunctionalityUseState.Valid:
            return LicenceEventType.ValidLicence;
          default:
            break;
        }
      }
      catch
      {
        return LicenceEventType.Unknown;
      }
      return LicenceEventType.Unknown;
    }
    /// <summary>
    /// Throws when either manager is missing or the module has no licence. It then throws on the
    /// "Main" use state: NoRights, NotFound and Error always throw, and ToMuchUsage throws only
    /// when checkUsersCount is true. Expired, Valid and any other state return normally.
    /// </summary>
    public static void CheckModuleLicenceState(string moduleCode, string moduleName, bool checkUsersCount)
    {
      var mLicencingManager = FServiceLocator.GetInstance<ILicencingManager>();
      if (mLicencingManager == null)
        throw new Exception("Manager licencji online jest niedostępny");

      var ModuleLicence = mLicencingManager.GetModuleLicence(moduleCode);
      if (ModuleLicence == null)
        throw new Exception(string.Format("Licencja '{0}' jest niedostępna", moduleCode));

      var mUseManager = FServiceLocator.GetInstance<IFunctionalitiesUseManager>();
      if (mUseManager == null)
        throw new Exception("Zarządca wykorzystywania funkcjonalności modułów jest niedostępny");

      // This is only used to put the enabled "Main" functionality's UseLimit into the over-usage
      // message. If there is no such functionality, the message without the limit is used.
      var mFunct = ModuleLicence.Functionalities.FirstOrDefault(f => f.Enabled && f.Code == "Main");

      var state = mUseManager.GetFunctionalityUseState(moduleCode, "Main");
      switch (state)
      {
        case FunctionalityUseState.ToMuchUsage:
          if (!checkUsersCount)
            break;

          if (mFunct != null)
            throw new Exception(string.Format("Nie można używać licencji '{0}' z powodu przekroczenia liczby dopuszczalnych użytkowników: {1}", moduleName, mFunct.UseLimit));
          else
            throw new Exception(string.Format("Nie można używać licencji '{0}' z powodu przekroczenia liczby dopuszczalnych użytkowników", moduleName));
        case FunctionalityUseState.NoRights:
          throw new Exception(string.Format("Brak praw do uzycia licencji '{0}'", moduleName));
        case FunctionalityUseState.NotFound:
        case FunctionalityUseState.Error:
          throw new Exception(string.Format("Licencja '{0}' jest niedostępna", moduleName));
        case FunctionalityUseState.Expired:
        case FunctionalityUseState.Valid:
        default:
          break;
      }
    }
    /// <summary>
    /// Sprawdza czy nie wykorzystano wszystkich licencji w procesie nadawania
    /// uprawnienia użytkownikowi (lub grupie użytkowników)
    /// </summary>
    /// <param name="operationId"></param>
    public static void CheckNamedUserLicenceStateRelatedToPermission(CIdentifier operationId)
    {
      // Relations and the cached operation list are loaded before the operation is looked up, so
      // failures from those services surface first.
      var allRelations = FunctionalityPermissionsProvider.GetAllRelations();

      List<Tuple<COperation, CElementKind>> aOperations;
      CResult.Verify(FEKOperations.GetAllOperationsWithElementKindFromCache(out aOperations));

      // An identifier not found among the cached operations throws LicencingException with code
      // "UNKNOWN_ERROR".
      var oper_to_check = aOperations.FirstOrDefault(o => object.Equals(o.Item1.Id, operationId));
      if (oper_to_check == null)
        throw new LicencingException(string.Format("Nie odnaleziono operacji '{0}' zarejestrowanej w systemie licencjonowania", operationId), "UNKNOWN_ERROR");

      //tylko do zarządzania modułami dotyczy
      if (oper_to_check.Item2.Id.GuidId != FPermissions.PERMISSIONS_TO_MODULES_ELEMENTKIND_GUID)
        return;

      // Reaching this line means the operation is of the module-permission element kind; every
      // other kind returned without any check.
      var operation = oper_to_check.Item1;

      //czy jest powiązanie licencji z uprawnieniem
      var funcPermRelation = allRelations.FirstOrDefault(fp => fp.Permission.Guid == operation.Id.GuidId ||
                                                              (!string.IsNullOrEmpty(fp.Permission.Shortcut) && string.Equals(fp.Permission.Shortcut, operation.Shortcut)));
      if (funcPermRelation == null)
        return;

      // A relation missing its module or functionality code is ignored, but one naming a
      // functionality the licence lacks throws on the next step.
      if (string.IsNullOrEmpty(funcPermRelation.ModuleCode) || string.IsNullOrEmpty(funcPermRelation.FunctionalityCode))
        return;

      var func = GetModuleFunctionality(funcPermRelation.ModuleCode, funcPermRelation.FunctionalityCode);
      if (func == null)
        throw new Exception(string.Format("Funkcjonalność '{0}' jest niedostępna w licencji modułu '{1}'", funcPermRelation.FunctionalityCode, funcPermRelation.ModuleCode));

      // Only NamedUser functionalities with a positive limit are counted. The comparison is
      // strict: with a limit of 5, a count of 5 passes and 6 throws.
      if (string.Equals(func.Type, "NamedUser") && func.UseLimit > 0)
      {
        var count_per_day = 0;

        // The span passed is minus 24 hours.
        CResult.Verify(FOPermissions.GrantedUsersCount(operationId, new TimeSpan(-24, 0, 0), out count_per_day));

        if (count_per_day > func.UseLimit)
          throw new Exception(string.Format("Został przekroczony limit {0} nadanych uprawnień '{1}' wynikający z funkcjonalności '{2}' zdefiniowanej w licencji modułu '{3}'",
            func.UseLimit, operation.Name, func.Name, funcPermRelation.ModuleCode));
      }
    }
    /// <summary>
    /// Sprawdza czy nie wykorzystano wszystkich licencji w procesie nadawania
    /// uprawnień użytkownikom (lub grupie użytkowników)
    /// </summary>
    public static void CheckNamedUserLicenceLimitInAllRelatedPermissions(string moduleCode, string functionalityCode)
    {
      // Empty codes return silently, while a functionality missing from the licence throws
      // LicencingException.
      if (string.IsNullOrEmpty(moduleCode) || string.IsNullOrEmpty(functionalityCode))
        return;

      var func = GetModuleFunctionality(moduleCode, functionalityCode);
      if (func == null)
        throw new LicencingException(string.Format("Funkcjonalność '{0}' jest niedostępna w licencji modułu '{1}'", functionalityCode, moduleCode), "UNKNOWN_ERROR");

      CheckNamedUserLicenceLimitInAllRelatedPermissions(moduleCode, func);
    }
    /// <summary>
    /// Sprawdza czy nie wykorzystano wszystkich licencji w procesie nadawania
    /// uprawnień użytkownikom (lub grupie użytkowników)
    /// </summary>
    public static void CheckNamedUserLicenceLimitInAllRelatedPermissions(string moduleCode, Functionality func)
    {
      // Any type other than "NamedUser" throws. A UseLimit of 0 means no limit is checked.
      if (!string.Equals(func.Type, "NamedUser"))
        throw new LicencingException(string.Format("Funkcjonalność '{0}' modułu '{1}' nie jest typu 'Named User'", func.Name, moduleCode), "UNKNOWN_ERROR");
      if (func.UseLimit == 0)
        return;

      var allRelations = FunctionalityPermissionsProvider.GetAllRelations();

      List<Tuple<COperation, CElementKind>> aOperations;
      CResult.Verify(FEKOperations.GetAllOperationsWithElementKindFromCache(out aOperations));

      // Only relations bound to this exact module and functionality code are checked, and the
      // relations are materialised once before the loop.
      var relationsToCheck = allRelations.Where(fp => string.Equals(fp.ModuleCode, moduleCode) &&
                                                      string.Equals(fp.FunctionalityCode, func.Code)).ToArray();

      for (int i = 0; i < relationsToCheck.Length; i++)
      {
        var fp = relationsToCheck[i];
        // Operations are matched by GUID or by equal shortcut. Relations with no matching
        // operation are skipped.
        var oper = aOperations.FirstOrDefault(o => o.Item1.Id.GuidId == fp.Permission.Guid || string.Equals(o.Item1.Shortcut, fp.Permission.Shortcut));
        if (oper != null)
        {
          //tylko do zarządzania modułami dotyczy
          if (oper.Item2.Id.GuidId != FPermissions.PERMISSIONS_TO_MODULES_ELEMENTKIND_GUID)
            return;

          var operation = oper.Item1;
          int grantedUsersCount = 0;
          CResult.Verify(FOPermissions.GrantedUsersCount(operation.Id, new TimeSpan(-24, 0, 0), out grantedUsersCount));

          // Uses the same strict comparison as the single-permission check: a count equal to
          // UseLimit passes.
          if (grantedUsersCount > func.UseLimit)
            throw new Exception(string.Format("Został przekroczony limit {0} nadanych uprawnień '{1}' wynikający z funkcjonalności '{2}' zdefiniowanej w licencji modułu '{3}'",
              func.UseLimit, operation.Name, func.Name, moduleCode));
        }
      }
    }
    /// <summary>
    /// Sprawdza wszystkie funkcjonalności w licencjach potencjalnie bezpośrednio
    /// uruchamiane przez użytkownika
    /// </summary>
    public static void CheckAllNamedUserLicencesLimits()
    {
      Licence[] availableLicences;

      // Any failure to get the licences ends the check quietly, because it cannot tell a demo
      // licence from no licence.
      try
      {
        availableLicences = GetAvailableLicences();
      }
      catch // nie ma sensu wyrzucać wyjątku
      {
        return; // należy zignorować - tutaj nie wiemy, czy zwrócony został demo czy brak licencji
      }

      foreach (var licence in availableLicences)
      {
        foreach (var func in licence.Functionalities)
        {
          // Only NamedUser functionalities are passed on, so the callee's type exception is never
          // raised from here. The first limit breach throws and stops the remaining licences from
          // being checked.
          if (string.Equals(func.Type, "NamedUser"))
          {
            CheckNamedUserLicenceLimitInAllRelatedPermissions(licence.Module, func);
          }
        }
      }
    }
    /// <summary>
    /// Resolves the service on every access and throws when it is not registered.
    /// FunctionalitiesUseManager works the same way, while LicencingManager and
    /// FunctionalitiesService return whatever the locator gives, unchecked.
    /// </summary>
    public static IFunctionalityPermissionsProvider FunctionalityPermissionsProvider
    {
      get
      {
        var mFunctionalityPermissions = FServiceLocator.GetInstance<IFunctionalityPermissionsProvider>();
        if (mFunctionalityPermissions == null)
          throw new Exception("Serwis powiązań między funkcjonalnościami modułów a uprawnieniami jest niedostępny");
        return mFunctionalityPermissions;
      }
    }
    public static IFunctionalitiesUseManager FunctionalitiesUseManager
    {
      get
      {
        var mFunctionalityUseManager = FServiceLocator.GetInstance<IFunctionalitiesUseManager>();
        if (mFunctionalityUseManager == null)
          throw new Exception("Serwis użycia licencji online jest niedostępny");
        return mFunctionalityUseManager;
      }
    }
    public static ILicencingManager LicencingManager
    {
      get { return FServiceLocator.GetInstance<ILicencingManager>(); }
    }
    public static IFunctionalitiesService FunctionalitiesService
    {
      get { return FServiceLocator.GetInstance<IFunctionalitiesService>(); }
    }
    /// <summary>
    /// Sprawdza, czy licencja posiada funkcjonalności demonstracyjne
    /// </summary>
    public static bool IsDemoLicence()
    {
      //Funkcjonalność dostępna wyłącznie wtedy, gdy w konfiguracji aplikacji określone zostały
      //usługi dostępu do licencji
      if (!FTemporaryOnlineLicencing.Settings.Online)
        return false;

      // Reads only the HardLock licence source. The result is true only when that data exists and
      // reports at least one demo licence.
      var licenceData = LicencingManager.GetLicenceData(LicenceSource.HardLock);
      return licenceData != null && licenceData.HasAnyDemoLicences();
    }
    /// <summary>
    /// Pomija wyjątki przy sprawdzeniu czy licencja jest demo
    /// </summary>
    public static bool IsDemoLicenceSafe()
    {
      // Any exception from the offline setting, the manager or the licence data gives false.
      try
      {
        return IsDemoLicence();
      }
      catch
      {
        //jeśli nie można sprawdzić czy licencja jest demo, to nie jest
        return false;
      }
    }
    #endregion
  }
}
