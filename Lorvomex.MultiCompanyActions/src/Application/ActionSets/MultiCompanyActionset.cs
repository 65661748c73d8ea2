/*
 * Runs several per-company action sets one after another inside one shared session scope and
 * yields each company's report as it finishes. If any set contains a database conversion, module
 * registrations are read before the session opens and registered again inside it, and the loader
 * service is started. The reports come from a lazy iterator, so nothing runs until the caller
 * enumerates ExecuteSet.
 */
using Lorvomex.MultiCompanyActions.Business.Models.LoginDetails;
using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Enums.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using Lorvomex.MultiCompanyActions.Interfaces.Factories;
using PrilaDex.CommonDocuments.Loader;
using Lorvomex.Common.Defs;
using Lorvomex.MultiCompanyActions.Business.Models.Report;
using PrilaDex.Cyvetro.CommonDocuments.ApplicationPlugin;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lorvomex.MultiCompanyActions.Application.ActionSets;

public sealed class MultiCompanyActionset : IMultiCompanyActionSet
{
    private readonly List<ICompanyActionSet> _companyActionSet;
    private readonly ISessionScopeFactory _sessionScopeFactory;
    private readonly IFModulesVersionFactory _modulesFactory;

    private IEnumerable<AssemblyName> _assemblyNames;
    private Dictionary<string, IRegisteredModule> _registeredModules;

    /// <summary>
    /// This strategy is passed to every company's Execute unless SetStrategy changes it.
    /// </summary>
    private BulkStrategy _strategy = BulkStrategy.SkipFaulty;

    public MultiCompanyActionset(ISessionScopeFactory sessionScopeFactory, IFModulesVersionFactory modulesFactory)
    {
        _sessionScopeFactory = sessionScopeFactory;
        _modulesFactory = modulesFactory;
        _companyActionSet = [];
    }

    public IEnumerable<ICompanyReport> ExecuteSet()
    {
        // With no companies, a single error-status report is yielded, so callers always receive at
        // least one result.
        if (_companyActionSet.Count == 0)
        {
            yield return EmptyCompanyReport();
            yield break;
        }

        foreach (var report in ExecuteCompanyActionSet(_companyActionSet))
            yield return report;
    }

    private IEnumerable<ICompanyReport> ExecuteCompanyActionSet(IEnumerable<ICompanyActionSet> companyActionSetList)
    {
        if (companyActionSetList.Any(x => x.IsAnyActionDbConversion()))
            _registeredModules = _modulesFactory.GetRegisteredModules();

        // The scope stays open until enumeration finishes or the enumerator is disposed, so it
        // covers every company's run.
        using (_sessionScopeFactory.CreateSessionScope(_assemblyNames))
        {
            if (companyActionSetList.Any(x => x.IsAnyActionDbConversion()))
            {
                _modulesFactory.RegisterModulesFromList(_registeredModules);
                LoaderService.Start(new CyvetroApplicationLinePlugin());
            }

            foreach (var report in companyActionSetList)
                yield return report.Execute(_strategy);
        }
    }

    /// <summary>
    /// Returns the report objects held by each company set, so their contents reflect whatever has
    /// run so far.
    /// </summary>
    public ICollection<ICompanyReport> GetBulkReport()
    {
        var report = new List<ICompanyReport>();

        if (_companyActionSet == null || _companyActionSet.Count == 0)
        {
            report.Add(EmptyCompanyReport());
            return report;
        }

        foreach (var companyReport in _companyActionSet)
            report.Add(companyReport.CompanyReport);

        return report;
    }

    public void SetStrategy(BulkStrategy bulkStrategy)
    {
        _strategy = bulkStrategy;
    }

    public void AddCompanyActionSet(ICompanyActionSet companyActionSet)
    {
        _companyActionSet.Add(companyActionSet);
    }

    public void AddCompanyActionSetRange(IEnumerable<ICompanyActionSet> companyActionSet)
    {
        _companyActionSet.AddRange(companyActionSet);
    }

    public void SetAdditionalAssemblyNamesToLoad(IEnumerable<AssemblyName> assemblyNames)
    {
        _assemblyNames = assemblyNames;
    }

    private ICompanyReport EmptyCompanyReport()
    {
        return new CompanyReport("Pominięto wszystkie firmy", "Brak nazwy bazy danych")
        {
            Status = CompanyActionStatus.Error,
        };
    }
}
