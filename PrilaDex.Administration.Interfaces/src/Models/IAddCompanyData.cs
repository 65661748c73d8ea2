/*
 * Bundles the wizard models used to add a company: the company data list, company details,
 * summary, server, login parameters and licence registration. The create, join and upgrade
 * interfaces take it as input.
 */
using System.Collections.Generic;

namespace PrilaDex.Administration.Interfaces.Models
{
    public interface IAddCompanyData
    {
        List<ICompanyData> CompanyDataList { get; set; }

        ICompanyDataModel DCompanyDataModel { get; set; }

        ICompanySummaryModel DCompanySummaryModel { get; set; }

        IServerDataModel DServerDataModel { get; set; }

        ILogParametersModel DLogParametersModel { get; set; }

        ILicenceRegistrationModel LicenceRegistrationModel { get; set; }
    }
}
