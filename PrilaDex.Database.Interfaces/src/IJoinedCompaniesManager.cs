/*
 * Contract for the set of joined companies, each a JoinedCompanyRecord: list them, look one up by
 * unique name, join with connection parameters, or detach by unique name or by location and
 * database name, with events for joining and detaching.
 */
using System;
using System.Collections.Generic;

namespace PrilaDex.Database.Interfaces
{
    public interface IJoinedCompaniesManager
    {
        IList<JoinedCompanyRecord> GetJoinedCompanies();

        JoinedCompanyRecord GetJoinedCompany(string uniqueName);

        void JoinCompany(JoinedCompanyRecord companytoJoin, IDatabaseConnectionParameters connectionParameters);

        void DetachCompany(string uniqueName);

        void DetachCompany(string location, string databaseName);

        JoinedCompanyRecord CurrentCompany { get; }

        /// <summary>
        /// Overloads address the company by unique name, by server and database name, or by record.
        /// </summary>
        void OpenCompany(string uniqueName);

        void OpenCompany(string serverName, string databaseName);

        void OpenCompany(JoinedCompanyRecord joinedCompany);

        void CloseCompany();

        event EventHandler<JoinedCompanyEventArgs> CompanyJoined;

        event EventHandler<JoinedCompanyEventArgs> CompanyDetached;

    }
}
