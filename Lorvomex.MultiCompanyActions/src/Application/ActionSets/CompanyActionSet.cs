/*
 * Runs an ordered list of actions against one company inside a company scope and collects their
 * results in a single report. Execute creates the scope and, when a conversion action is present,
 * runs a database backup first. It then starts the company and runs each action that has not run
 * yet. Under SkipFaulty, login failures prompt for new credentials through the dialog service and
 * the sequence is retried. Both login-detail objects must be set before Execute, because the
 * scope, the actions and the credential prompts all read them.
 */
using Lorvomex.MultiCompanyActions.Application.Services;
using Lorvomex.MultiCompanyActions.Business.Models.LoginDetails;
using Lorvomex.MultiCompanyActions.Business.Models.Report;
using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Enums.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using Lorvomex.MultiCompanyActions.References.CompanyScope.Interfaces;
using Lorvomex.MultiCompanyActions.References.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.MultiCompanyActions.Application.ActionSets;

public sealed class CompanyActionSet : ICompanyActionSet
{
    /// <summary>
    /// Created anew on each run and disposed at its end; the backup, start and validation steps all
    /// share it.
    /// </summary>
    private ICompanyScope _companyScope;
    private readonly ICompanyScopeFactory _companyScopeFactory;
    private readonly IMultiCompanyDialogService _multiCompanyDialogService;
    private readonly List<ICompanyActionBase> _actions;
    private BulkStrategy _bulkStrategy;
    /// <summary>
    /// Passed by reference to the scope and every action and updated in place when the user enters
    /// new credentials, so a retry uses the new values.
    /// </summary>
    private ICompanyLoginDetails _companyLoginDetails;
    private IDatabaseLoginDetails _databaseLoginDetails;

    public ICompanyReport CompanyReport { get; }

    public CompanyActionSet(ICompanyScopeFactory companyScopeFactory, IMultiCompanyDialogService multiCompanyDialogService)
    {
        _actions = [];

        // These placeholder names stay in the report until SetDatabaseLoginDetails copies the real
        // ones in.
        CompanyReport = new CompanyReport("Nazwa firmy nie została ustawiona", "Nazwa bazy danych nie została ustawiona");
        _companyScopeFactory = companyScopeFactory;
        _multiCompanyDialogService = multiCompanyDialogService;
        _bulkStrategy = BulkStrategy.AllCompanies;
    }

    /// <summary>
    /// Any exception that escapes the scoped run, including one thrown during a credential retry,
    /// is recorded as a company error and not rethrown. The status is recomputed in every case, and
    /// the same report object is returned each time.
    /// </summary>
    public ICompanyReport Execute(BulkStrategy strategy)
    {
        _bulkStrategy = strategy;

        try
        {
            RunCompanyExecute();
        }
        catch (Exception e)
        {
            CompanyReport.CompanyErrors.Add(e);
        }

        CompanyReport.UpdateStatus();
        return CompanyReport;
    }

    public bool IsAnyActionDbConversion()
    {
        return _actions.Any(x => x.ActionName == ActionNames.DatabaseConversion);
    }

    private void RunCompanyExecute()
    {
        _companyScope = _companyScopeFactory.CreateCompanyScope();

        try
        {
            InitCompanyAndExecute();
        }
        catch (Exception e)
        {
            HandleExecuteExeception(e);
        }
        finally
        {
            _companyScope.Dispose();
        }
    }

    private void HandleExecuteExeception(Exception e)
    {
        // Only SkipFaulty offers a retry; under any other strategy every exception is simply
        // recorded.
        if (_bulkStrategy == BulkStrategy.SkipFaulty)
        {            
            if (e.Message.Contains("Błąd logowania") || e.Message.Contains("Wprowadzono nieprawidłowy login lub hasło")
                || e.Message.Contains("Operacja zakończona błędem: LoadData->DAL: Przetwarzanie komendy 'EVRIVIKReservedCommandRead'->DAL: Wykonywanie komendy 'EVRIVIKReservedCommandRead', CDALRequest_Prepared.ConfigData->Niepoprawne parametry połączeniowe do bazy danych. ")
                || e.Message.Contains("Wprowadzono nieprawidłowy login lub hasło."))
            {
                // A null result from the dialog ends the retry, and the company is marked skipped
                // by the user instead of failed.
                if (GetNewCompanyCredentials())
                {
                    // The retry runs inside the catch block, before the scope is disposed. It
                    // reruns the backup and start steps, but actions already flagged WasExecuted
                    // are skipped.
                    InitCompanyAndExecute();
                    return;
                }
                    
                CompanyReport.Status = CompanyActionStatus.SkipedByUser;
                return;
            }
        }
        
        // Substring match, like the check on action reports in CheckForDbLoginErrors.
        if(_bulkStrategy == BulkStrategy.SkipFaulty && e.Message.Contains("Login failed for user"))
        {
            if (GetNewDatabaseCredentials())
            {
                InitCompanyAndExecute();
                return;
            }
                
            CompanyReport.Status = CompanyActionStatus.SkipedByUser;
            return;
        }

        CompanyReport.CompanyErrors.Add(e);
    }
    
    private bool GetNewCompanyCredentials()
    {
        // The new login, password and integrated flag are written into the shared company login
        // object, so the next Start and every action see them.
        var credentials = _multiCompanyDialogService.GetCredentials(_databaseLoginDetails.CompanyName, false);
        if (credentials is not null)
        {
            _companyLoginDetails.Login = credentials.Login;
            _companyLoginDetails.Password = credentials.Password;
            _companyLoginDetails.IsIntegrated = credentials.IsIntegrated;
            return true;
        }

        return false;
    }

    private bool GetNewDatabaseCredentials()
    {
        var credentials = _multiCompanyDialogService.GetCredentials(_databaseLoginDetails.DatabaseName, true);
        if (credentials is not null)
        {
            _databaseLoginDetails.Login = credentials.Login;
            _databaseLoginDetails.Password = credentials.Password;
            _databaseLoginDetails.IsIntegrated = credentials.IsIntegrated;
            return true;
        }

        return false;
    }

    private void InitCompanyAndExecute()
    {
        // Order matters: the backup runs and its database is closed before Start opens the company
        // again with the conversion flag.
        ExecuteBackupBeforeDbUpgrade();
        _companyScope.Start(_databaseLoginDetails, _companyLoginDetails, IsAnyActionDbConversion());
        ExecuteActions();
    }

    private void ExecuteActions()
    {
        // Actions run in insertion order, and each receives the current login objects just before
        // it runs.
        foreach (var action in _actions)
        {
            if (action.WasExecuted) 
                continue;

            action.SetCompanyLoginDetails(_companyLoginDetails);
            action.SetDatabaseLoginDetails(_databaseLoginDetails);

            var actionResult = CheckForDbLoginErrors(action, action.Execute());
            CompanyReport.ActionReport.Add(actionResult);
            action.WasExecuted = true;
        }

        ValidateActionsAfterExecution();
    }

    private void ValidateActionsAfterExecution()
    {
        if (_actions.Any(x => x.Status == CompanyActionStatus.SkipedByUser))
            CompanyReport.Status = CompanyActionStatus.SkipedByUser;

        // If the scope never performed the upgrade, the conversion action is marked as skipped by
        // the system, whatever its own report said.
        if (!_companyScope.DidExecuteDbUpgrade)
            _actions.FirstOrDefault(x => x.ActionName.Name == ActionNames.DatabaseConversion.Name)?.SkipBySystem();

        CompanyReport.IsSqlUnsupportedVersion = !_companyScope.IsSqlInSupportedVersion();
    }

    private void ExecuteBackupBeforeDbUpgrade()
    {
        if(!IsAnyActionDbConversion())
            return;

        try
        {
            // Expects a backup action, found by its action name, whenever a conversion action is
            // present.
            var backupAction = _actions.FirstOrDefault(x => x.ActionName == ActionNames.DatabaseMakeBackup);
            _companyScope.SubscribeStopUpgradeEvents();
            // The upgrade is disabled while the database is opened for the backup, so opening it
            // does not start the upgrade.
            _companyScope.SetAllowUpgrade(false);
            _companyScope.Start(_databaseLoginDetails, _companyLoginDetails, false);

            backupAction.SetCompanyLoginDetails(_companyLoginDetails);
            backupAction.SetDatabaseLoginDetails(_databaseLoginDetails);

            var actionResult = CheckForDbLoginErrors(backupAction, backupAction.Execute());
            CompanyReport.ActionReport.Add(actionResult);
            backupAction.WasExecuted = true;

            // A failed backup throws to stop the conversion. Its message matches none of the retry
            // patterns, so it is recorded in CompanyErrors.
            if(actionResult.Status == CompanyActionStatus.Error)
                throw new Exception("Nie udało się wykonać kopii bezpieczeństwa. Konwersja została wstrzymana.");
        }
        finally
        {
            // Runs even on failure: the upgrade events are released, the upgrade is re-enabled and
            // the database is closed before InitCompanyAndExecute starts it again.
            _companyScope.UnsubscribeStopUpgradeEvents();
            _companyScope.SetAllowUpgrade(true);
            _companyScope.CloseDatabase();
        }
    }

    private IActionReport CheckForDbLoginErrors(ICompanyActionBase action, IActionReport report)
    {
        // A login failure reported as a validation error, not an exception, triggers one
        // database-credential prompt and a single rerun with a reset report, whatever the
        // strategy. The rerun's report replaces the first one.
        if (report.ValidationErrors.Any(x => x.Message.Contains("Login failed for user")))
        {
            GetNewDatabaseCredentials();            
            action.ResetReport();
            report = action.Execute();            
        }

        return report;
    }

    public ICompanyActionSet SetCompanyLoginDetails(ICompanyLoginDetails companyLoginDetails)
    {
        _companyLoginDetails = companyLoginDetails;
        return this;
    }

    public ICompanyActionSet SetDatabaseLoginDetails(IDatabaseLoginDetails databaseLoginDetails)
    {
        _databaseLoginDetails = databaseLoginDetails;
        CompanyReport.CompanyName = _databaseLoginDetails.CompanyName;
        CompanyReport.DatabaseName = _databaseLoginDetails.DatabaseName;
        
        return this;
    }

    public ICompanyActionSet AddAction(ICompanyActionBase action)
    {
        _actions.Add(action);
        return this;
    }

    public ICompanyActionSet AddActionRange(IEnumerable<ICompanyActionBase> actions)
    {
        _actions.AddRange(actions);
        return this;
    }
}
