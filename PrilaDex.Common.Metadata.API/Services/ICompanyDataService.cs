/*
 * Declares one call returning the company's data as CompanyData.
 */
using PrilaDex.Common.Metadata.API.DTO.Company;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface ICompanyDataService
    {
        CompanyData GetCompanyData();
    }
}
