using PrilaDex.Company.Interfaces.DTO;

namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// Reads and stores the data of the current company. Kept in this assembly (not in
    /// PrilaDex.Company.Interfaces) because it hands out this assembly's CompanyData, and this
    /// assembly already references that one.
    /// </summary>
    public interface ICompanyDataService
    {
        CompanyData GetCompanyData();

        void ModifyCompanyData(CompanyData companyData);
    }
}
