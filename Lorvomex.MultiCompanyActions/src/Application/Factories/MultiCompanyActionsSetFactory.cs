/*
 * Builds a multi-company action set from general parameters. It creates one company action set for
 * each database login, and each company set holds one action for each requested action name. The
 * outer set gets the session scope and modules factories. Each company set gets the company scope
 * factory, the dialog service, the shared company login details and its own database login. Extra
 * assembly names are passed on only when there are any.
 */
using Lorvomex.MultiCompanyActions.Application;
using Lorvomex.MultiCompanyActions.Application.Actions;
using Lorvomex.MultiCompanyActions.Application.ActionSets;
using Lorvomex.MultiCompanyActions.Application.Services;
using Lorvomex.MultiCompanyActions.Interfaces.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Factories;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using Lorvomex.MultiCompanyActions.Interfaces.MultiCompanyService;
using Lorvomex.MultiCompanyActions.References.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.MultiCompanyActions.Application.Factories
{
    public sealed class MultiCompanyActionsSetFactory
    {
        private readonly ActionFactory _actionFactory;
        private readonly ISessionScopeFactory _sessionScopeFactory;
        private readonly IFModulesVersionFactory _modulesFactory;
        private readonly ICompanyScopeFactory _companyScopeFactory;
        private readonly IMultiCompanyDialogService _multiCompanyDialogService;
        public MultiCompanyActionsSetFactory(
            ActionFactory actionFactory,
            ICompanyScopeFactory companyScopeFactory,
            ISessionScopeFactory sessionScopeFactory,
            IFModulesVersionFactory modulesFactory,
            IMultiCompanyDialogService multiCompanyDialogService)
        {
            _actionFactory = actionFactory;
            _sessionScopeFactory = sessionScopeFactory;
            _modulesFactory = modulesFactory;
            _companyScopeFactory = companyScopeFactory;
            _multiCompanyDialogService = multiCompanyDialogService;
        }

        public IMultiCompanyActionSet CreateMultiCompanyActionSet(IGeneralMultiCompanyParams generalParams)
        {
            var multiCompanyActionset = new MultiCompanyActionset(_sessionScopeFactory, _modulesFactory);
            // The list is a deferred Select, so company sets and their actions are created when it
            // is enumerated, and each further enumeration creates new ones.
            multiCompanyActionset.AddCompanyActionSetRange(GetCompanyActionsSetList(generalParams));
            // A null or empty AssemblyNames skips the setter entirely.
            if (generalParams.AssemblyNames != null && generalParams.AssemblyNames.Count() > 0)
            {
                multiCompanyActionset.SetAdditionalAssemblyNamesToLoad(generalParams.AssemblyNames);
            }
            return multiCompanyActionset;
        }

        private IEnumerable<ICompanyActionSet> GetCompanyActionsSetList(IGeneralMultiCompanyParams generalParams)
        {
            // Example: two database logins and three action names give two company sets with three
            // actions each, six actions in all.
            IEnumerable<ICompanyActionSet> actionSets =
                generalParams.DatabaseLoginDetailList
                    .Select(loginDetails => GetCompanyActionSet(generalParams, loginDetails, generalParams.ActionNames));
            return actionSets;
        }

        private CompanyActionSet GetCompanyActionSet(IGeneralMultiCompanyParams generalParams, IDatabaseLoginDetails databaseLoginDetails, IEnumerable<Interfaces.Enums.IActionNames> actionNames)
        {
            var compActionSet = new CompanyActionSet(_companyScopeFactory, _multiCompanyDialogService);
            // The setters return the same set for chaining; the company login details are shared
            // by every company, while the database login is per company.
            compActionSet
                .SetCompanyLoginDetails(generalParams.CompanyLoginDetails)
                .SetDatabaseLoginDetails(databaseLoginDetails)
                .AddActionRange(GetActionListForCompany(actionNames, generalParams, databaseLoginDetails));
            return compActionSet;
        }

        private IEnumerable<Business.Actions.CompanyActionBase> GetActionListForCompany(IEnumerable<Interfaces.Enums.IActionNames> actionNames, IGeneralMultiCompanyParams generalParams, IDatabaseLoginDetails databaseLoginDetails)
        {
            IEnumerable<Business.Actions.CompanyActionBase> actions =
                actionNames.Select(actionName => _actionFactory.CreateAction(actionName, generalParams, databaseLoginDetails));
            return actions;
        }
    }
}
