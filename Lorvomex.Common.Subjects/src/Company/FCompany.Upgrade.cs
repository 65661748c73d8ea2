/*
 * Checks whether the configured company database needs modules installed or upgraded, and then
 * performs that work. FireUpgradeDBAndCompanyIfNeeded builds the module list, checks preconditions
 * through CanStartDBAndCompanyUpgrade and hands the decision to handlers held in SessionData.
 * UpgradeDBAndCompany then walks the registered system versions one step at a time. At each step
 * it saves module and system version records, runs the DAL and module upgrades, and on success
 * logs into the company once and refreshes ConfiguredDatabaseInfo. Both entry points collect every
 * failure into a CResult and return it. In their finally blocks they reset the authenticated user.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;

using EVRIVIK = Lorvomex.Common.Defs.EVRIVIKUtility;
#endregion

namespace Lorvomex.Common.Subjects.Company
{
  public static partial class FCompany
  {
    #region FireUpgradeDBAndCompanyIfNeeded
    /// <summary>
    /// Returns the validated result unchanged, doing nothing, when this is the administration
    /// module and no UpgradeDBAndCompanyNeeded handler is subscribed. Otherwise it builds the
    /// install/upgrade list and either reports CompanyNeedsInstallOrUpgradeException or lets the
    /// subscribed handler run the upgrade. Errors from the helper calls and any thrown exception
    /// end up in the returned result, not in exceptions escaping the method.
    /// </summary>
    public static IResult FireUpgradeDBAndCompanyIfNeeded()
    {
      CResult _Result = EVRIVIKParamsValidator.Validate( "FireUpgradeDBAndCompanyIfNeeded" );

      // Ring the alarm if there is a need to upgrade database
      if( ( !FApplication.Info.AdministrationModule ) || ( SessionData.UpgradeDBAndCompanyNeeded != null ) )
      {
        // ConfiguredDatabaseInfo is required by everything below, so a missing value is reported
        // as an internal error before any database work.
        if( ConfiguredDatabaseInfo == null )
          return _Result.Add( new CompanyException( "Błąd wewnętrzny: FCompany.ConfiguredDatabaseInfo nie zostało ustawione." ) );

        try
        {
          IList<IModuleDataBaseVersion2> installedModulesToDisable;
          IList<IModuleDataBaseVersion> _ModulesToInstallOrUpgrade;
          _Result.AddAndVerify( FModulesVersions.GetModulesVersionsToInstallOrUpgrade( out _ModulesToInstallOrUpgrade ) );
          // Registered modules are fetched first and the installed-but-not-registered ones second,
          // so the two lists can be compared on the next lines.
          _Result.AddAndVerify( FDatabase.GetInstalledNotRegisteredModulesToAutoDisable( out installedModulesToDisable ) );

          if( ( _ModulesToInstallOrUpgrade != null ) && ( _ModulesToInstallOrUpgrade.Count > 0 ) && (installedModulesToDisable != null) && ( installedModulesToDisable.Count > 0 ) )
          {
            // Drops every pending module whose Code matches, by exact case-sensitive
            // string.Equals, a module about to be auto-disabled. For example, pending {A, B, C}
            // with to-disable {B} leaves {A, C}.
            _ModulesToInstallOrUpgrade = _ModulesToInstallOrUpgrade.Where( m => !installedModulesToDisable.Any( mdbv2 => string.Equals( mdbv2.Code, m.Code ) ) ).ToList();
          }

          IList<IModuleDataBaseVersion2> _ModulesThatSageDatabaseTypeControlTheirEnabled;
          // The filtered list is passed on so that modules whose enabled state depends on the
          // database type are worked out against what will actually be installed.
          _Result.AddAndVerify( FDatabase.GetRegisteredModulesNeededBySageDatabaseTypeToEnable( _ModulesToInstallOrUpgrade, out _ModulesThatSageDatabaseTypeControlTheirEnabled ) );

          // Exits early only when both lists are null or empty; a database-type enable change
          // alone is enough to continue even with nothing to upgrade.
          if( ( ( _ModulesToInstallOrUpgrade == null ) || ( _ModulesToInstallOrUpgrade.Count == 0 ) ) &&
              ( ( _ModulesThatSageDatabaseTypeControlTheirEnabled == null ) || ( _ModulesThatSageDatabaseTypeControlTheirEnabled.Count == 0 ) ) )
          {
            // there are no members to install or upgrade
            // so there is nothing to do here
            return _Result;
          }

          IModuleDataBaseVersion _SystemVersion;
          // The system version record is read before entering the scopes because
          // CanStartDBAndCompanyUpgrade needs it below.
          _Result.CheckAndVerify( FModulesVersions.GetSystemVersion( out _SystemVersion ) );

          using( new DatabaseUpgradingScope() )
          {
            using( new AllowUndefinedStateScope() )
            {
              using( new Users.PasswordPolicyScope( new Lorvomex.Common.Users.CPasswordPolicy() ) )
              {
                // The authenticated user is fetched under a fresh CPasswordPolicy scope, which is
                // disposed before the database properties are validated.
                _Result.CheckAndVerify( Users.FLoginService.GetAuthenticatedUser() );
              }
              _Result.CheckAndVerify( FDatabase.ValidateDatabaseProperties() );
              // The start checks run only when there is something to install or upgrade and a
              // handler that would perform it is subscribed. Otherwise there is no one to start
              // the upgrade, so checking would only block a plain enable change.
              if( ( _ModulesToInstallOrUpgrade.Count > 0 ) && ( SessionData.UpgradeDBAndCompanyNeeded != null ) && !_Result.Check( CanStartDBAndCompanyUpgrade( _SystemVersion ) ) )
              {
                if( SessionData.CantStartDBAndCompanyUpgrade != null )
                {
                  CantStartDBAndCompanyUpgradeEventArgs _Args = new CantStartDBAndCompanyUpgradeEventArgs( _Result );
                  // Each handler of the cannot-start event is invoked separately with the same
                  // args, so every subscriber sees the failed result. An error from one handler
                  // goes into the result through CheckAndVerify.
                  foreach( ResultEventHandler<CantStartDBAndCompanyUpgradeEventArgs> _Handler in SessionData.CantStartDBAndCompanyUpgrade.GetInvocationList() )
                  {
                    _Result.CheckAndVerify( HandlersInvoker.Invoke<CantStartDBAndCompanyUpgradeEventArgs>( _Handler, null, _Args ) );
                  }
                }
                // Returning here skips enabling/disabling modules and prompting; the finally block
                // still resets the user.
                return _Result;
              }
            }

            // The to-disable list is fetched again inside the upgrading scope, so the
            // enable/disable step works on the state current at this moment rather than the
            // earlier snapshot.
            _Result.AddAndVerify( FDatabase.GetInstalledNotRegisteredModulesToAutoDisable( out installedModulesToDisable ) );
            
            _Result.CheckAndVerify( FDatabase.EnableDisableModulesBeforeInstallOrUpgrade( _ModulesToInstallOrUpgrade, installedModulesToDisable ) );

            // Enabling or disabling modules can change which modules need work, so the list is
            // recomputed before deciding whether to prompt.
            _Result.CheckAndVerify( FModulesVersions.GetModulesVersionsToInstallOrUpgrade( out _ModulesToInstallOrUpgrade ) );
            if( _ModulesToInstallOrUpgrade.Count > 0 )
            {
              if( Users.AllowRunAdministrationMode.IsActive ) // if in administration mode - never ask for upgrade confirmation
              {
                // In administration mode the caller receives CompanyNeedsInstallOrUpgradeException
                // instead of a prompt and the method stops here.
                _Result.Add( new CompanyNeedsInstallOrUpgradeException() );
                return _Result;
              }

              UpgradeDBAndCompanyNeededEventArgs _Args = new UpgradeDBAndCompanyNeededEventArgs();
              foreach( IModuleDataBaseVersion _MDBV in _ModulesToInstallOrUpgrade )
                _Args.ModulesToInstallOrUpgrade.Add( _MDBV.Code, _MDBV );
              _Args.DatabaseHasJustBeenMigrated = SessionData.LastDatabaseMigrationParameters != null;
              if( SessionData.UpgradeDBAndCompanyNeeded != null )
              {
                // The subscribed handler receives the whole pending set and may perform the
                // upgrade itself.
                _Result.CheckAndVerify( HandlersInvoker.Invoke<UpgradeDBAndCompanyNeededEventArgs>(
                  SessionData.UpgradeDBAndCompanyNeeded, null, _Args ) );
                _Result.Append( FModulesVersions.CheckModulesInstallOrUpgradeNeeded() );
              }
              else
              {
                _Result.Append( FModulesVersions.CheckModulesInstallOrUpgradeNeeded( _ModulesToInstallOrUpgrade ) );
              }
              // Any ModulesInstallOrUpgradeNeededException collected by the checks means work
              // remains, which is reported to the caller as a
              // CompanyNeedsInstallOrUpgradeException.
              ModulesInstallOrUpgradeNeededException[] _Exceptions = _Result.GetErrors<ModulesInstallOrUpgradeNeededException>( true );
              if( ( _Exceptions != null ) && ( _Exceptions.Length > 0 ) )
                _Result.Add( new CompanyNeedsInstallOrUpgradeException() );
            }
          }
        }
        catch( Exception E )
        {
          _Result.Add( E );
        }
        finally
        {
          using( new AllowUndefinedStateScope() )
          {
            // The reset runs on success, failure or early return. The flag passed is true only
            // when the result holds no CompanyActionInstallOrUpgradeException, the kind thrown
            // when other users are still logged in.
            if( Users.FLoginService.IsAnyUserLoggedIn() )
              _Result.Check( Users.FLoginService.ResetAuthenticatedUser( _Result.GetErrors( true, new Type[] { typeof( CompanyActionInstallOrUpgradeException ) } ).Length == 0 ) );
          }
        }
      }
      return _Result;
    }
    #endregion

    #region Events

    #region StartingDBAndCompanyUpgrade

    /// <summary>
    /// Subscriptions are stored in the per-session SessionData rather than in a field of this
    /// static class, so each session keeps its own handler list. SessionData is read once per
    /// accessor, and the combined delegate is written back to that same object.
    /// </summary>
    public static event ResultEventHandler<StartingDBAndCompanyUpgradeEventArgs> StartingDBAndCompanyUpgrade
    {
      add { CSessionData _Data = SessionData; _Data.StartingDBAndCompanyUpgrade = (ResultEventHandler<StartingDBAndCompanyUpgradeEventArgs>)Delegate.Combine(_Data.StartingDBAndCompanyUpgrade, value); }
      remove { CSessionData _Data = SessionData; _Data.StartingDBAndCompanyUpgrade = (ResultEventHandler<StartingDBAndCompanyUpgradeEventArgs>)Delegate.Remove(_Data.StartingDBAndCompanyUpgrade, value); }
    }

    #endregion

    #region FireStartingDBAndCompanyUpgrade

    /// <summary>
    /// Offers the starting-upgrade event to each subscriber in turn, with the pending modules keyed
    /// by Code. canStart and cancelReason are set before the try, so they keep their defaults of
    /// true and null when there are no handlers.
    /// </summary>
    public static IResult FireStartingDBAndCompanyUpgrade( out bool canStart, out string cancelReason )
    {
      CResult _Result = new CResult( "FireStartingDBAndCompanyUpgrade" );

      canStart = true;
      cancelReason = null;
      try
      {
        // The business-line check runs before the module list is read.
        _Result.AddAndVerify( FDatabase.ValidateBusinessLine() );

        IList<IModuleDataBaseVersion> _ModulesToUpgrade;
        _Result.CheckAndVerify( FModulesVersions.GetModulesVersionsToUpgrade( out _ModulesToUpgrade ) );

        StartingDBAndCompanyUpgradeEventArgs _Args = new StartingDBAndCompanyUpgradeEventArgs();
        foreach( IModuleDataBaseVersion _MDBV in _ModulesToUpgrade )
          _Args.ModulesToUpgrade.Add( _MDBV.Code, _MDBV );
        if( SessionData.StartingDBAndCompanyUpgrade != null )
        {
          foreach( ResultEventHandler<StartingDBAndCompanyUpgradeEventArgs> _Handler in SessionData.StartingDBAndCompanyUpgrade.GetInvocationList() )
          {
            _Result.CheckAndVerify( HandlersInvoker.Invoke<StartingDBAndCompanyUpgradeEventArgs>(
              _Handler, null, _Args ) );
            // The first handler that sets Cancel stops the loop, so later handlers are never
            // called and its CancelReason is the one returned.
            if( _Args.Cancel )
            {
              canStart = false;
              cancelReason = _Args.CancelReason;
              break;
            }
          }
        }
      }
      catch( Exception E )
      {
        _Result.Add( E );
      }

      return _Result;
    }

    #endregion

    #endregion

    /// <summary>
    /// Stores the inverse of the argument. SetShouldInformAboutUnsupportedSqlVersion(true) clears
    /// the flag, so the next CanStartDBAndCompanyUpgrade shows the SQL Server warning again, while
    /// false suppresses it.
    /// </summary>
    public static void SetShouldInformAboutUnsupportedSqlVersion( bool shouldInform )
    {
      _didInformAboutSql2016 = !shouldInform;
    }

    #region CanStartDBAndCompanyUpgrade

    /// <summary>
    /// Gathers the preconditions for starting an upgrade: the conversion permission on one product
    /// line, a one-time SQL Server version notice, no other logged-in users, and no veto from
    /// StartingDBAndCompanyUpgrade handlers. Thrown refusals are caught and returned as errors in
    /// the result. systemVersion is not read in this body.
    /// </summary>
    private static IResult CanStartDBAndCompanyUpgrade( IModuleDataBaseVersion systemVersion )
    {
      CResult _Result = new CResult( "CanStartDBAndCompanyUpgrade" );

      try
      {
        // The conversion permission is demanded only for the LAKE product line; other lines skip
        // it.
        if( FConfig.ConfigurationProductLine == EConfigurationProductLine.LAKE )
          _Result.CheckAndVerify( Users.FCommonPermissions.CheckCurrentUserHasConversionPermission() );


        // An unsupported server only produces an informational message; it does not add an error
        // or block the upgrade.
        if( !FDatabase.CheckIfSqlServerIsSupported().Success )
        {
          if ( !_didInformAboutSql2016 )
          {
            UserInteraction.ShowMessage(
                                        "Korzystasz obecnie z wersji 2016 lub starszej oprogramowania bazodanowego Microsoft SQL Server.\r\n" +
                                        "Zalecamy aktualizację oprogramowania Microsoft SQL do najnowszej, wspieranej obecnie (według wymagań sprzętowych Pridavan) wersji.\r\n" +
                                        "Wsparcie przez Jaldevia instalacji opartych o Microsoft SQL Server 2016 i starszych kończy się 31 grudnia 2024.\r\n" +
                                        "Po tym czasie nie świadczymy pomocy technicznej klientom wykorzystującym Microsoft SQL Server w tych wersjach,\r\n" +
                                        "a kolejne wydania Pridavan testowane są tylko na nowszych wersjach Microsoft SQL Server, zgodnie z wymaganiami opisanymi w dokumentacji naszych systemów.\r\n" +
                                        "Kontynuacja pracy na niewspieranej wersji Microsoft SQL Server może powodować problemy z wydajnością oraz błędy w pracy aplikacji.",
                                        "Ostrzeżenie",
                                        PossibleInteractions.OK,
                                        InteractionType.Information );
            // The flag is set after the message so it appears once until
            // SetShouldInformAboutUnsupportedSqlVersion(true) clears it.
            _didInformAboutSql2016 = true;
          }
        }

        // Stale login entries are removed before counting users, so sessions that already ended do
        // not block the upgrade. If removal fails, its own result is returned in place of _Result.
        CResult _ZombieElimination = new CResult( "Proba usunięcia wpisów o użytkownikach już wylogowanych" );
        // Wywalamy zbędne wpisy o użytkownikach którzy już zostali wylogowani.
        if( !_ZombieElimination.Check( Lorvomex.Common.Users.FLoginService.EliminateZombies() ) )
          return _ZombieElimination;

        int _UsersCount;
        _Result.CheckAndVerify( Lorvomex.Common.Users.FLoginService.GetLoggedOnUserCount( out _UsersCount, true ) );
        // A count of 1 is allowed, being the session doing the upgrade; 2 or more stops it with
        // CompanyActionInstallOrUpgradeException.
        if( _UsersCount > 1 )
          throw new CompanyActionInstallOrUpgradeException( "Nie można wykonać konwersji bazy danych. Wykryto zalogowanych użytkowników." );

        bool _CanUpgrade;
        string _CancelReason;
        _Result.CheckAndVerify( FireStartingDBAndCompanyUpgrade( out _CanUpgrade, out _CancelReason ) );
        // A veto from a handler becomes a CompanyException carrying the handler's reason, which
        // the catch adds to the result.
        if( !_CanUpgrade )
          throw new CompanyException( _CancelReason );
      }
      catch( Exception E )
      {
        _Result.Add( E );
      }

      return _Result;
    }

    #endregion

    #region UpgradeDBAndCompany

    /// <summary>
    /// Runs the upgrade with empty login and password and with the configured-databases update
    /// switched on.
    /// </summary>
    public static IResult UpgradeDBAndCompany()
    {
      return UpgradeDBAndCompany( string.Empty, string.Empty, true );
    }

    /// <summary>
    /// Upgrades step by step through every registered system version from the lowest one found
    /// among the modules up to FModulesVersions.SystemVersion. It installs new modules at the final
    /// step, saves version records after every step, then logs into the company once and rewrites
    /// the main plugin's configured-database entry. Errors are returned in the result, and the
    /// finally block always resets the user and either logs off the firm or cleans up modules.
    /// </summary>
    public static IResult UpgradeDBAndCompany( string appUserLogin, string appUserPwd, bool _AddParametersToMainPluginConfiguredDatabases )
    {
      CResult _Result = EVRIVIKParamsValidator.Validate( "Konwersja firmy do nowej wersji" );
      if( ConfiguredDatabaseInfo == null )
        return _Result.Add( new CompanyException( "Błąd wewnętrzny: FCompany.ConfiguredDatabaseInfo nie zostało ustawione." ) );

      using( OperationProgressScope _Progress = new OperationProgressScope( "Konwersja firmy do nowej wersji", 100 ) )
      {
        _Progress.BeginNested( 100 );
        try
        {
          IModuleDataBaseVersion _SystemModuleDataBaseVersion;
          List<Version> _UpgradeSystemVersions = new List<Version>();
          // CheckSystemVersion reports into _Result instead of returning a result, which is why
          // _Result.Error is tested right after it.
          CheckSystemVersion( _Result, out _SystemModuleDataBaseVersion, out _UpgradeSystemVersions );
          if( _Result.Error )
            return _Result;

          IList<IModuleDataBaseVersion> _ModulesToInstallOrUpgrade;
          _Result.CheckAndVerify( FModulesVersions.GetModulesVersionsToInstallOrUpgrade( out _ModulesToInstallOrUpgrade ) );
           
          if( ( _ModulesToInstallOrUpgrade == null ) || ( _ModulesToInstallOrUpgrade.Count == 0 ) )
          {
            // nothing to do if there is no modules to upgrade
            return _Result;
          }

          List<IModuleDataBaseVersion> _ModulesToInstall;
          List<IModuleDataBaseVersion> _ModulesToUpgrade;
          // Splits the pending list into modules to install and modules to upgrade and returns the
          // lowest system version among the collected versions and those modules; that version is
          // the start of the upgrade path.
          Version _LowestSystemVersion = GetLowerstVersionAndGetModulesToInstallAndUpgrade( _UpgradeSystemVersions, _ModulesToInstallOrUpgrade, out _ModulesToInstall, out _ModulesToUpgrade );

          // Replaces the version list with every registered system version from the lowest up to
          // the current one, inclusive. Each adjacent pair later becomes one upgrade step.
          _Result.CheckAndVerify( FModulesVersions.GetRegisteredSystemVersionsInRange( _LowestSystemVersion, FModulesVersions.SystemVersion, true, out _UpgradeSystemVersions ) );
          // Upgrading needs at least one pair of versions, so fewer than two registered versions
          // is an error only when there is something to upgrade; pure installs do not need a pair.
          if( _UpgradeSystemVersions.Count < 2 && _ModulesToUpgrade.Count  > 0 )
            throw new CompanyException( "Błąd wersjonowania: Zbyt mało zarejestrowanych wersji systemu." );

          int _LastVersionIndex = _UpgradeSystemVersions.Count - 1;

          // All is prepared for upgrading we will either UPGRADE (if upgradable modules were found) or INSTALL
          LoginAndCheckIfUpgradeIsPossible( appUserLogin, appUserPwd, _Result, _Progress, _SystemModuleDataBaseVersion );
          if ( _Result.Error )
            return _Result;

          using ( new DatabaseUpgradingScope() ) 
          {
            // Progress units: 100 per module per step plus 100 per install and 100 for the final
            // log on/off. For example, 3 versions (last index 2), 4 upgrades and 1 install give
            // 100*(2*4+1)+100 = 1000.
            using( OperationProgressScope _NestedScope = new OperationProgressScope( "Konwersja firmy do nowej wersji",
                100 * ( ( _LastVersionIndex * _ModulesToUpgrade.Count ) + _ModulesToInstall.Count ) + 100 ) )
            {
              // The install action is built once; it runs either inside the last step of the loop
              // or, when there are no upgrades, on its own in the else branch.
              Action<int> FInstallActon = CreateInstallAction( _Result, _SystemModuleDataBaseVersion, _ModulesToInstall, _NestedScope );
              bool doesUpgradeModulesExist = ( _ModulesToUpgrade.Count > 0 );

              if( doesUpgradeModulesExist )
              {
                // Step i moves from version i-1 to version i. For example, versions {1.0, 1.1,
                // 1.2} give the steps 1.0→1.1 and 1.1→1.2.
                for( int _SystemVersionIndex = 1; _SystemVersionIndex < _UpgradeSystemVersions.Count; _SystemVersionIndex++ )
                {
                  CModulesUpgradeParams _ModulesUpgradeParams = new CModulesUpgradeParams();
                  try
                  {
                    _ModulesUpgradeParams.CurrentSystemVersion = _UpgradeSystemVersions[ _SystemVersionIndex - 1 ];
                    _ModulesUpgradeParams.TargetSystemVersion = _UpgradeSystemVersions[ _SystemVersionIndex ];

                    // New modules are installed in the step that reaches the current system
                    // version, before that step's upgrade runs.
                    if( _ModulesUpgradeParams.TargetSystemVersion == FModulesVersions.SystemVersion )
                    {
                      FInstallActon( _ModulesToInstall.Count );
                      _Result.Verify();
                    }

                    _NestedScope.Begin( "Rozpoczęcie konwersji firmy do wersji '{0}'", _ModulesUpgradeParams.TargetSystemVersion );
                    CResult _IterationResult = new CResult( _NestedScope.CurrentOperation );

                    // The system version record is saved as Upgrading with the step's target
                    // before any module is touched; the finally block sets it to OK or
                    // UpgradeError.
                    _SystemModuleDataBaseVersion.PreviousVersion = _SystemModuleDataBaseVersion.Version;
                    _SystemModuleDataBaseVersion.Version = _ModulesUpgradeParams.TargetSystemVersion;
                    _SystemModuleDataBaseVersion.SystemVersion = _ModulesUpgradeParams.TargetSystemVersion;
                    _SystemModuleDataBaseVersion.VersionState = EVersionState.Upgrading;
                    _SystemModuleDataBaseVersion.VersionInfo = null;
                    _SystemModuleDataBaseVersion.InstallDate = EVRIVIKDateTime.Now;
                    _IterationResult.Check( FModulesVersions.SaveSystemVersion( _SystemModuleDataBaseVersion ) );

                    foreach( IModuleDataBaseVersion _MDBV in _ModulesToUpgrade )
                    {
                      // Only modules whose saved system version equals the step's start version
                      // take part. The finally block swaps each record for its target, so a module
                      // that starts at 1.1 joins at step 1.1→1.2, and modules moved at step
                      // 1.0→1.1 match again at that step.
                      if( _MDBV.SystemVersion == _ModulesUpgradeParams.CurrentSystemVersion )
                      {
                        IRegisteredModuleVersion _RegisteredModuleVersion;
                        _IterationResult.Check( FModulesVersions.GetRegisteredModuleVersion( _MDBV.Code, _ModulesUpgradeParams.TargetSystemVersion, out _RegisteredModuleVersion ) );
                        if( _RegisteredModuleVersion == null )
                        {
                          _IterationResult.Add( new CompanyException( "Brak zarejestrowanej wersji modułu '{0}' dla wersji '{1}' {2}", _MDBV.Name, _ModulesUpgradeParams.TargetSystemVersion, FResources.SystemNameInMessage_D ) );
                          // A missing registration records an error for this step and stops
                          // scanning the remaining modules of the step.
                          break;
                        }
                        CModuleDataBaseVersion _MDBV_Upgraded = new CModuleDataBaseVersion( _MDBV );
                        _MDBV_Upgraded.SystemVersion = _RegisteredModuleVersion.SystemVersion;
                        // A module can move to a new system version without its own version
                        // changing; PreviousVersion is overwritten only when the module version
                        // itself changes.
                        if( _MDBV.Version != _RegisteredModuleVersion.Version )
                          _MDBV_Upgraded.PreviousVersion = _MDBV.Version;
                        _MDBV_Upgraded.Version = _RegisteredModuleVersion.Version;
                        _MDBV_Upgraded.VersionState = EVersionState.Upgrading;
                        _MDBV_Upgraded.VersionInfo = null;
                        _MDBV_Upgraded.InstallDate = EVRIVIKDateTime.Now;

                        CModuleUpgradeParams _ModuleUpgradeParams = new CModuleUpgradeParams( _MDBV, _MDBV_Upgraded );
                        IRegisteredModule _RegisteredModule;
                        _IterationResult.Check( FModulesVersions.GetRegisteredModule( _MDBV.Code, out _RegisteredModule ) );
                        // Marks whether this step already brings the module to the version it is
                        // registered with.
                        _ModuleUpgradeParams.UpgradingModuleToLatestVersion = _ModuleUpgradeParams.TargetVersion.Version == _RegisteredModule.Version;
                        _ModulesUpgradeParams.Add( _MDBV.Code, _ModuleUpgradeParams );

                      
                        _IterationResult.Check( FModulesVersions.SaveModuleVersion( _MDBV_Upgraded ) );
                      }
                    }
                    // Example for step index 2 with 4 modules: the base is 100*1*4 = 400. The step
                    // then reports 401, 600 after the DAL upgrade, 780 after the module upgrade,
                    // 796 after finalizing, and 800 at the end.
                    int _ModulesCount = _ModulesToUpgrade.Count;
                    int _ProgressBase = 100 * ( _SystemVersionIndex - 1 ) * _ModulesCount;
                    _NestedScope.End( _ProgressBase + 1, _IterationResult );
                    _Result.CheckAndVerify( _IterationResult );
                    CModulesUpgradeParams _ModulesUpgradeParamsToPerform = new CModulesUpgradeParams( _ModulesUpgradeParams.CurrentSystemVersion, _ModulesUpgradeParams.TargetSystemVersion );

                    foreach( KeyValuePair<string, IModuleUpgradeParams> _Parameters in _ModulesUpgradeParams )
                    {
                      // Modules whose version stays the same keep their updated records but are
                      // left out of the actual upgrade calls.
                      if( _Parameters.Value.CurrentVersion.Version != _Parameters.Value.TargetVersion.Version )
                      {
                        _ModulesUpgradeParamsToPerform.Add( _Parameters.Key, _Parameters.Value );
                      }
                    }

                    if( _ModulesUpgradeParamsToPerform.Count > 0 )
                    {
                      // Finally do the upgrade of modules from database
                      DatabaseUpgradingScope.ModulesUpgradeParams = _ModulesUpgradeParamsToPerform;
                      _NestedScope.BeginNested( _ProgressBase + 50 * _ModulesCount );
                      // Order matters: the DAL upgrade, then module upgrade code, then DAL
                      // finalization, each with its own nested progress range.
                      _Result.CheckAndVerify( FDALUpgrader.Upgrade( _ModulesUpgradeParamsToPerform ) );
                      _NestedScope.EndNested();

                      FModules.UpgradeModulesEnd += OnUpgradeModulesEnd;

                      try
                      {
                        _NestedScope.BeginNested( _ProgressBase + 95 * _ModulesCount );
                        _Result.CheckAndVerify( FModules.UpgradeModules( _ModulesUpgradeParamsToPerform ) );
                        _NestedScope.EndNested();

                        _NestedScope.BeginNested( _ProgressBase + 99 * _ModulesCount );
                        _Result.CheckAndVerify( FDALUpgrader.FinalizeUpgrade( _ModulesUpgradeParamsToPerform ) );
                        _NestedScope.EndNested();
                      }
                      finally 
                      {
                        // The handler is removed in finally, so each step subscribes it exactly
                        // once and it does not accumulate across steps.
                        FModules.UpgradeModulesEnd -= OnUpgradeModulesEnd;
                      }
                    }

                    _NestedScope.Begin( "Koniec konwersji firmy do wersji '{0}'", _ModulesUpgradeParams.TargetSystemVersion );
                    _IterationResult = CResult.New( "" );
                    _NestedScope.End( _ProgressBase + 100 * _ModulesCount, _IterationResult );
                    _Result.CheckAndVerify( _IterationResult );
                  }
                  catch( Exception E )
                  {
                    _Result.Add( E );
                    // Rethrowing ends the loop; later steps would assume this one succeeded. The
                    // outer catch then records the exception.
                    throw; // jeśli błęda skończono wykonywanie pętli (pozostałe rejestracje wersji systemu nie są już logiczne jako kontynuacja aktualizacji)
                  }
                  finally
                  {
                    // Runs after every step, whether it failed or not. Records still in Upgrading
                    // become OK or UpgradeError according to the overall result, and the list of
                    // modules to upgrade is updated so the next step matches on the new system
                    // version.
                    foreach ( IModuleUpgradeParams imup in _ModulesUpgradeParams.Values )
                    {
                      if ( imup.TargetVersion.VersionState == EVersionState.Upgrading )
                      {
                        imup.TargetVersion.VersionState = _Result ? EVersionState.OK : EVersionState.UpgradeError;
                        // Error text is written only if nothing else has filled VersionInfo, and
                        // only when the result reached error level; otherwise it is an empty
                        // string.
                        if ( imup.TargetVersion.VersionInfo == null )
                          imup.TargetVersion.VersionInfo = _Result.State >= EResultStatus.error ? _Result.ToString() : string.Empty;
                      }
                      imup.TargetVersion.InstallDate = EVRIVIKDateTime.Now;
                      _Result.Check( FModulesVersions.SaveModuleVersion( imup.TargetVersion ) ); 
                      _ModulesToUpgrade.Remove( imup.CurrentVersion );
                      _ModulesToUpgrade.Add( imup.TargetVersion );
                    }

                    // The system record gets the same verdict; unlike the module records, its
                    // VersionInfo is always overwritten.
                    _SystemModuleDataBaseVersion.VersionState = _Result ? EVersionState.OK : EVersionState.UpgradeError;
                    _SystemModuleDataBaseVersion.VersionInfo = _Result.State >= EResultStatus.error ? _Result.ToString() : string.Empty;
                    _SystemModuleDataBaseVersion.InstallDate = EVRIVIKDateTime.Now;
                    _Result.Check( FModulesVersions.SaveSystemVersion( _SystemModuleDataBaseVersion ) );
                  }
                }
              }
              else
                if( _ModulesToInstall.Count > 0 )
                  FInstallActon( _ModulesToInstall.Count );
              _Result.Verify();

              // The database product line is saved once, after all steps and installs.
              _Result.Check( FDatabase.SaveDatabaseProductLine() );

              // finaly login to the company
              int _ProgressValue = 100 * ( _LastVersionIndex * _ModulesToUpgrade.Count + _ModulesToInstall.Count );
              _NestedScope.Begin( _ProgressValue + 90, "Wejście do firmy" );
              // Logging into the company and straight back out is what ends the conversion;
              // failures in either step stop what follows.
              IResult _LogOnResult = FApplication.FirmLogOn();
              _NestedScope.End( _LogOnResult );
              _Result.CheckAndVerify( _LogOnResult );

              // and logout
              _NestedScope.Begin( _ProgressValue + 95, "Wyjście z firmy" );
              CResult _LogOffResult = new CResult( Users.FLoginService.ResetAuthenticatedUser() );
              _LogOffResult.Check( FApplication.FirmLogOff() );
              _NestedScope.End( _LogOffResult );
              _Result.CheckAndVerify( _LogOffResult );

              _NestedScope.Begin( _ProgressValue + 100, "Uaktualnienie danych w konfiguracji" );
              // _LogOffResult is reused as the result of the configuration update, starting from
              // the company lookup.
              _LogOffResult = new CResult(_GetCompany(out ICompany company));
              if ( _LogOffResult.Success && _AddParametersToMainPluginConfiguredDatabases )
              {

                string _CompanyFullName, _CompanyName, _Nip, _ArchCompanyId;
                // Names and identifiers come from the typed configured-database info when it is
                // present and not blank; otherwise from the company record. Without a company, all
                // four are empty.
                IConfiguredDatabaseCompanyInfo _Info = ConfiguredDatabaseInfo as IConfiguredDatabaseCompanyInfo;
                if ( _Info != null && company != null )
                {
                  _CompanyName = string.IsNullOrWhiteSpace( _Info.CompanyName ) ? company.ShortName : _Info.CompanyName;
                  _CompanyFullName = string.IsNullOrWhiteSpace( _Info.CompanyFullName ) ? company.Name : _Info.CompanyFullName;
                  _Nip = string.IsNullOrWhiteSpace( _Info.CompanyNIP ) ? company.NIP : _Info.CompanyNIP;
                  _ArchCompanyId = string.IsNullOrWhiteSpace( _Info.ArchCompanyId ) ? company.ArchCompanyId : _Info.ArchCompanyId;
                }
                else if( company != null )
                {
                  // Without typed info, only FirmName can override the short name; the other
                  // values always come from the company.
                  _CompanyName = ConfiguredDatabaseInfo != null && !string.IsNullOrWhiteSpace( ConfiguredDatabaseInfo.FirmName ) ? ConfiguredDatabaseInfo.FirmName : company.ShortName;
                  _CompanyFullName = company.Name;
                  _Nip = company.NIP;
                  _ArchCompanyId = company.ArchCompanyId;
                }
                else
                {
                  _ArchCompanyId = _Nip = _CompanyName = _CompanyFullName = string.Empty;
                }

                DALPluginParameterHolderList _PluginCurrentParameters;
                _LogOffResult.Check( FDALPlugin.GetMainPluginCurrentParameters( out _PluginCurrentParameters ) );
                FDataHistory.ClearCache();
                BaseType baseType;
                EVRIVIK.Verify( FCommonServer.CommonData.GetBaseTypeEntity( out baseType ) );
                CConfiguredDatabaseInfo _NewConfiguredDatabaseInfo = new CConfiguredDatabaseInfo(
                    _PluginCurrentParameters.GetHoldedStringValue( "SQLServer" ),
                    _PluginCurrentParameters.GetHoldedStringValue( "Database" ),
                    _CompanyName,
                    _Nip,
                    _CompanyFullName,
                    baseType == BaseType.Common, _ArchCompanyId );
                // The current module selection is kept when there was a previous configuration;
                // otherwise every registered module is selected.
                if ( ConfiguredDatabaseInfo != null )
                  _NewConfiguredDatabaseInfo.SelectedModules = ConfiguredDatabaseInfo.SelectedModules.ToList();
                else
                  _NewConfiguredDatabaseInfo.InitializeSelectedModulesWithAllRegistered();

                _LogOffResult.Check( _NewConfiguredDatabaseInfo.FetchInfoFromDatabase() );
                _NewConfiguredDatabaseInfo.SageDatabaseType = FDatabase.GetExpectedDatabaseType();

                _LogOffResult.Check( FDALPlugin.AddParametersToMainPluginConfiguredDatabases( _NewConfiguredDatabaseInfo, _PluginCurrentParameters ) );

                // ConfiguredDatabaseInfo is replaced only after the plugin parameters were
                // written, so later calls see the refreshed entry.
                ConfiguredDatabaseInfo = _NewConfiguredDatabaseInfo;
              }

              // Active connections are verified after the configuration step and before its result
              // is merged into _Result.
              _Result.CheckAndVerify( DbConnectionsMonitor.VerifyActiveConnections() );            
              _NestedScope.End( _LogOffResult );
              _Result.CheckAndVerify( _LogOffResult );
            }
            _Progress.EndNested();
          }
        }
        catch( Exception E )
        {
          _Result.Add( E );
        }
        finally
        {
          // The user is reset only if someone is logged in. AllowUndefinedStateScope wraps that
          // reset, and after it the firm is logged off if still logged on; otherwise modules are
          // cleaned up, so every failure path undoes partial work.
          using( new AllowUndefinedStateScope() )
          {
            bool _AnyUserLoggedIn;
            _AnyUserLoggedIn = Users.FLoginService.IsAnyUserLoggedIn();
            if( _AnyUserLoggedIn )
              _Result.Check( Users.FLoginService.ResetAuthenticatedUser() );
          }
          if( FApplication.State == ApplicationState.FirmLoggedOn )
            _Result.Check( FApplication.FirmLogOff() );
          else
            _Result.Check( FModules.CleanModulesAfterError() );
          // The final progress entry states success or error from the overall result, plus the
          // scope's duration.
          _Progress.AddResult( "Konwersja firmy zakończona " + ( _Result ? "sukcesem" : "błędem" ) + ", czas: " + _Progress.ScopeDurationString, _Result );
        }
      }
      return _Result;
    }

    #endregion
  }
}
