/*
 * A flag records whether Start opened a company, so a close happens at most once per Start, and
 * only while the manager has a current company.
 */
using PrilaDex.Database.Interfaces;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator.Infrastructure
{
    /// <summary>
    /// Opens one company by server and database name; the company is closed again with the scope.
    /// </summary>
    public class CompanyScope : ICompanyScope
    {
        private readonly IJoinedCompaniesManager joinedCompaniesManager;
        /// <summary>
        /// Set by Start and cleared by CloseDatabase. It keeps a Dispose that follows an explicit
        /// CloseDatabase from closing a second time.
        /// </summary>
        private bool opened;

        public CompanyScope(IJoinedCompaniesManager joinedCompaniesManager)
        {
            this.joinedCompaniesManager = joinedCompaniesManager;
        }

        public void Start(string serverName, string databaseName)
        {
            joinedCompaniesManager.OpenCompany(serverName, databaseName);
            // If OpenCompany throws, the flag stays false and disposing the scope closes nothing.
            opened = true;
        }

        public void CloseDatabase()
        {
            if (opened && joinedCompaniesManager.CurrentCompany != null)
            {
                joinedCompaniesManager.CloseCompany();
            }
            opened = false;
        }

        public void Dispose()
        {
            CloseDatabase();
        }
    }
}
