using System.Collections.Generic;
using System.Security;
using PrilaDex.Administration.Interfaces;

namespace PrilaDex.Administration.BusinessLayer.Models
{
    /// <summary>
    /// One company database of the company list: names, server and database, status and version, the database
    /// logins (passwords as SecureString), the archive company id and the modules visible for the company.
    /// </summary>
    public class CompanyInfo : ICompanyInfoArchCompanyIdExt, ICompanyInfoVisibleModulesExt
    {
        public string CompanyName { get; set; }

        public string CompanyNIP { get; set; }

        public string CompanyFullName { get; set; }

        public string DatabaseName { get; set; }

        public string ServerName { get; set; }

        public CompanyStatus Status { get; set; }

        public string DatabaseVersion { get; set; }

        public string DbAdminName { get; set; }

        public string DbUserName { get; set; }

        public SecureString DbAdminPassword { get; set; }

        public SecureString DbUserPassword { get; set; }

        public bool CanConvert { get; set; }

        public string ArchCompanyId { get; set; }

        /// <summary>
        /// A company with an archive company id is connected with the archive system ("AppLorvomex"); otherwise empty.
        /// </summary>
        public string ConnectedWithSystems
        {
            get { return string.IsNullOrEmpty(ArchCompanyId) ? string.Empty : "AppLorvomex"; }
        }

        public IList<string> VisibleModules { get; set; } = new List<string>();
    }
}
