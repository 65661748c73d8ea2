/*
 * Creates a company from wizard data, optionally with demo data and a progress scope, and exposes
 * FModulesLoad and FModulesUnLoad.
 */
using PrilaDex.Administration.Interfaces.Models;
using Lorvomex.Common.Defs;

namespace PrilaDex.Administration.Interfaces
{
    public interface ICreateCompany
    {
        /// <summary>
        /// Omitting createDemoData creates the company without demo data.
        /// </summary>
        bool CompanyCreate(IAddCompanyData data, bool createDemoData = false);
		bool CompanyCreate(IAddCompanyData data, bool createDemoData, OperationProgressScope progress);

        bool FModulesLoad();
        bool FModulesUnLoad();
    }
}
