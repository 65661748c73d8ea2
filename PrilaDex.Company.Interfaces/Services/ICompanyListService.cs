using System.Collections.Generic;
using PrilaDex.Administration.Interfaces;

namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// The list of the application's companies (PrilaDex.Payroll.Application's KDCompanyListService, registered by
    /// KDBootstrapper as a singleton).
    /// </summary>
    public interface ICompanyListService
    {
        /// <summary>
        /// The companies; whether the list is refreshed first follows the application's setting.
        /// </summary>
        ICollection<ICompanyInfo> GetCompanyInfoCollection();

        /// <summary>
        /// When update is true, the list is refreshed before it is returned.
        /// </summary>
        ICollection<ICompanyInfo> GetCompanyInfoCollection(bool update);
    }
}
