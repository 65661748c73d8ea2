using System;
using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using PrilaDex.Administration.ApplicationLayer.Cache;
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.Interfaces.Services;

namespace PrilaDex.Administration.ApplicationLayer.Services
{
    /// <summary>
    /// The company service of the administration: the companies are the ones the application's company list service gives
    /// (ICompanyDataListService, which the application registers); disconnecting a company removes its database from the
    /// main DAL plugin's configuration and drops the cached company lists. The company choice, the new company wizard and
    /// the closing of a session's work belong to the administration's company list window, which is not in the repository.
    /// </summary>
    public class CompanyListService : ICompanyService
    {
        private readonly ICompanyDataListService companyDataListService;

        public CompanyListService(ICompanyDataListService companyDataListService)
        {
            this.companyDataListService = companyDataListService;
        }

        public string SessionTag { get; set; }

        public string OwnerTag { get; set; }

        public ICollection<ICompanyInfo> GetCompanyInfoCollection()
        {
            return companyDataListService.GetCompanyInfoCollection();
        }

        /// <summary>
        /// Removes the company's database (by server and database name) from the main plugin's configuration; false when
        /// it is not configured or the plugin refuses.
        /// </summary>
        public bool DisconnectCompany(ICompanyInfo companyInfo)
        {
            if (companyInfo == null)
                return false;

            if (!FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out IList<IConfiguredDatabaseInfo> configuredDatabaseInfos).Success || configuredDatabaseInfos == null)
                return false;

            var configured = configuredDatabaseInfos.FirstOrDefault(c =>
                string.Equals(c.ServerName, companyInfo.ServerName, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(c.DatabaseName, companyInfo.DatabaseName, StringComparison.InvariantCultureIgnoreCase));
            if (configured == null)
                return false;

            IResult result = FDALPlugin.RemoveConfiguredDatabaseFromMainPlugin(configured);
            CompanyListCache.Clear();
            return result.Success;
        }

        public bool DisconnectAndDeleteCompany(ICompanyInfo companyInfo)
        {
            throw new NotSupportedException("Deleting a company's database belongs to the administration's company list window, which is not in the repository.");
        }

        public void GetSelectedCompany()
        {
            throw new NotSupportedException("The company choice belongs to the administration's company list window, which is not in the repository.");
        }

        public void CloseAll(string sessionTag, string ownerTag)
        {
            throw new NotSupportedException("Closing a session's work belongs to the administration's company list window, which is not in the repository.");
        }

        public void AddCompany()
        {
            throw new NotSupportedException("The new company wizard is not in the repository.");
        }
    }
}
