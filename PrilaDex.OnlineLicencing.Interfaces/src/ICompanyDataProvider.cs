using System;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Events;

namespace PrilaDex.OnlineLicencing.Interfaces
{
    /// <summary>
    /// Pairs a getter with a change event. Consumers can cache CompanyData and refresh it when
    /// CompanyDataChanged supplies both versions.
    /// </summary>
    public interface ICompanyDataProvider
    {
        #region Events

        /// <summary>
        /// Event is raised when company data are changed.
        /// </summary>
        event EventHandler<CompanyDataChangedEventArgs> CompanyDataChanged;
        #endregion

        #region Public Methods

        /// <summary>
        /// Retrive company data.
        /// </summary>
        /// <returns>Company data.</returns>
        CompanyData GetCompanyData();
        #endregion
    }
}
