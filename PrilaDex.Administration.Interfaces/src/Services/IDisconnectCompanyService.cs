/*
 * Disconnects a company, or disconnects and deletes it, and reports success as a Boolean.
 */
namespace PrilaDex.Administration.Interfaces.Services
{
    public interface IDisconnectCompanyService
    {
        bool DisconnectCompany(ICompanyInfo companyInfo);
		bool DisconnectAndDeleteCompany(ICompanyInfo companyInfo);
    }
}
