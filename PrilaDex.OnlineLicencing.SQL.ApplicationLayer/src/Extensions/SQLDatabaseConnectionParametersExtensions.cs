using PrilaDex.Database.SQL.DAL;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Extensions
{
    /// <summary>
    /// Connection string of a database from the company list (LicenceProbe reads the licence row of it).
    /// </summary>
    public static class SQLDatabaseConnectionParametersExtensions
    {
        /// <summary>
        /// The same settings as MultiCompanyDatabaseList uses to read the licence of a listed database:
        /// the entry's login (or integrated security), encryption with the server certificate validated,
        /// and a 15-second connection timeout.
        /// </summary>
        public static string ToConnectionString(this SQLDatabaseConnectionParameters parameters)
        {
            return $"Data Source={parameters.Location};Initial Catalog={parameters.DatabaseName};Integrated Security={parameters.User.IntegratedLogin};User id={parameters.User.LoginName};Password={parameters.User.Password};Max Pool Size=20;MultipleActiveResultSets=True;Connection Timeout=15;Encrypt=yes;TrustServerCertificate=no;";
        }
    }
}
