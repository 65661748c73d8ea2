/*
 * Adapts the multi-company check to the Lorvomex interface. It wraps the server location and
 * database name in a record and hands it, with the error reference, to the injected list's licence
 * check.
 */
namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Providers
{
    public class MultiCompanyDatabaseCMN : Lorvomex.Common.DAL.IMultiCompanyDatabaseCMN
    {
        private readonly PrilaDex.OnlineLicencing.Interfaces.IMultiCompanyDatabaseList multiCompanyDatabaseList;

        public MultiCompanyDatabaseCMN(PrilaDex.OnlineLicencing.Interfaces.IMultiCompanyDatabaseList multiCompanyDatabaseList)
        {
            this.multiCompanyDatabaseList = multiCompanyDatabaseList;
        }

        public bool IsMultiCompanyDatabase(string location, string databaseName, ref string error)
        {
            // Only location and database name are set, so company name, unique name and version
            // reach the check as null.
            return multiCompanyDatabaseList.ContainsMulticompanyLicence(new Interfaces.Entities.MultiCompanyDatabaseRecord() { DatabaseName = databaseName, Location = location }, ref error);
        }
    }
}
