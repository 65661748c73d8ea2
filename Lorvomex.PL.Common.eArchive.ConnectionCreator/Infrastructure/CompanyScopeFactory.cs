using Prism.Events;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.Database.Interfaces;
using PrilaDex.Users.Interfaces.Repositories;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Infrastructure
{
    /// <summary>
    /// Company scopes over the joined companies manager. The module hands it the eArchive run parameters,
    /// the event aggregator and a permissions repository of those run parameters as well; nothing the
    /// scope does here needs them.
    /// </summary>
    public class CompanyScopeFactory : ICompanyScopeFactory
    {
        private readonly IJoinedCompaniesManager joinedCompaniesManager;

        public CompanyScopeFactory(ICMNLibsRunParams cmnLibsRunParams, IEventAggregator eventAggregator,
            IJoinedCompaniesManager joinedCompaniesManager, IPermissionsRepository permissionsRepository)
        {
            this.joinedCompaniesManager = joinedCompaniesManager;
        }

        public ICompanyScope CreateCompanyScope()
        {
            return new CompanyScope(joinedCompaniesManager);
        }
    }
}
