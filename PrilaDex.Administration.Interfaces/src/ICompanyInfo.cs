/*
 * Describes one company entry with its names, tax number, status, database location, version and
 * admin and user credentials, building on IDBInfo.
 */
using System.Security;

namespace PrilaDex.Administration.Interfaces
{
    public interface ICompanyInfo : IDBInfo
    {
        /// <summary>
        /// Redeclares the IDBInfo member and hides it; one public implementing property satisfies
        /// both.
        /// </summary>
        string CompanyName { get; set; }//długa forma nazwy firmy

        string CompanyNIP { get; set; }

        string CompanyFullName { get; set; }//krótka forma nazwy firmy

        string DatabaseName { get; set; }

        string ServerName { get; set; }

        CompanyStatus Status { get; set; }

        string DatabaseVersion { get; set; }

        string DbAdminName { get; set; }

        string DbUserName { get; set; }

        SecureString DbAdminPassword { get; set; }

        SecureString DbUserPassword { get; set; }

        bool CanConvert { get; set; }
    }
}
