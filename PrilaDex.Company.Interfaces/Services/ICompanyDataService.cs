using PrilaDex.Company.Interfaces.DTO;

namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// The company's current data: reading them and saving them changed.
    /// </summary>
    public interface ICompanyDataService
    {
        CompanyData GetCompanyData();

        void ModifyCompanyData(CompanyData companyData);
    }
}
