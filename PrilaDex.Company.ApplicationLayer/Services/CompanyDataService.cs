/*
 * Reads and saves the company's current data by passing each call unchanged to the company data
 * repository given at construction; the service itself holds no copy of the data.
 */
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Company.Interfaces.Repositories;
using PrilaDex.Company.Interfaces.Services;

namespace PrilaDex.Company.ApplicationLayer.Services
{
    /// <summary>
    /// The company's current data, read and changed through the company data repository.
    /// </summary>
    public class CompanyDataService : ICompanyDataService
    {
        private readonly ICompanyDataRepository companyDataRepository;

        public CompanyDataService(ICompanyDataRepository companyDataRepository)
        {
            this.companyDataRepository = companyDataRepository;
        }

        /// <summary>
        /// Uses the repository's parameterless overload, so it returns the current range, not the
        /// range at a date.
        /// </summary>
        public CompanyData GetCompanyData()
        {
            return companyDataRepository.GetCompanyData();
        }

        public void ModifyCompanyData(CompanyData companyData)
        {
            companyDataRepository.ModifyCompanyData(companyData);
        }
    }
}
