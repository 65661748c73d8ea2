using System.Security;

namespace PrilaDex.Company.Interfaces.Services
{
    /// <summary>
    /// One company database as the company list shows it.
    /// </summary>
    public interface ICompanyInfo
    {
        string CompanyName { get; set; }

        string CompanyNIP { get; set; }

        string CompanyFullName { get; set; }

        string DatabaseName { get; set; }

        string ServerName { get; set; }

        CompanyStatus Status { get; set; }

        string DatabaseVersion { get; set; }

        string DbAdminName { get; set; }

        string DbUserName { get; set; }

        SecureString DbAdminPassword { get; set; }

        SecureString DbUserPassword { get; set; }
    }
}
