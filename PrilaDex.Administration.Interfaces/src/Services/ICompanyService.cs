/*
 * Combines listing and disconnecting companies with selecting one, adding one, and closing
 * everything for a session and owner tag pair, which are also exposed as properties.
 */
namespace PrilaDex.Administration.Interfaces.Services
{
    public interface ICompanyService : ICompanyDataListService, IDisconnectCompanyService
	{

        #region LoginUser 
        void GetSelectedCompany();
        #endregion

        #region CompanyWorkWithDB

        void CloseAll(string sessionTag, string ownerTag);
		void AddCompany();

        string SessionTag { get; set; }

        string OwnerTag { get; set; }

        #endregion
    }
}
