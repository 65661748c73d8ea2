using PrilaDex.Company.Interfaces.Services;

namespace PrilaDex.Company.ApplicationLayer.Services
{
    /// <summary>
    /// The company data remover the company module registers; nothing calls a member of it yet.
    /// </summary>
    public class CompanyDataRemover : ICompanyDataRemover
    {
    }
}
