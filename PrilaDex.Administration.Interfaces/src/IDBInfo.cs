/*
 * Minimal database location made up of company name, database name and server name.
 */
namespace PrilaDex.Administration.Interfaces
{
    public interface IDBInfo
    {
        string CompanyName { get; set; }//długa forma nazwy firmy

        string DatabaseName { get; set; }

        string ServerName { get; set; }
    }
}
