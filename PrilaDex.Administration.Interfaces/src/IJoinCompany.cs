/*
 * Joins a company from wizard data, and unjoins it by server and database name.
 */
using PrilaDex.Administration.Interfaces.Models;

namespace PrilaDex.Administration.Interfaces
{
    public interface IJoinCompany
    {
        bool JoinCompany(IAddCompanyData data);
        bool UnjoinCompany(string serverName, string databaseName);
    }
}
