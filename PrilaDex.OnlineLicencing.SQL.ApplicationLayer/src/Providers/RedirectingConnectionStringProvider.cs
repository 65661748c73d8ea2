/*
 * Supplies the connection string for licensing data. It redirects to a separate licence database
 * when the external-licence configuration asks for one, and otherwise passes through the wrapped
 * provider. The ConnectionString property caches the result in a field and fills it through a
 * CachedInvoke wrapper that calls back into GetConnectionString. The field is cleared whenever the
 * database manager reports a database closed or opened, so the next read recomputes it. While the
 * manager is processing a database, the wrapped provider is used directly. A redirected string is
 * returned only after a test connection succeeds.
 */
using System;
using System.Data.SqlClient;
using PrilaDex.Database.ApplicationLayer;
using PrilaDex.Database.Interfaces;
using PrilaDex.Database.SQL.DAL;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Providers
{
    public class RedirectingConnectionStringProvider : IConnectionStringProvider, OnlineLicencing.Interfaces.Providers.IConnectionStringProvider
    {
        private readonly IExternalLicenceConfiguration externalLicenceConfiguration;
        private readonly IDatabaseConnectionParametersRepository databaseConnectionParametersRepository;
        private readonly IDatabaseManager databaseManager;
        /// <summary>
        /// Wrapped provider, used for the administration string, during database processing, and
        /// whenever no initial external licence is configured.
        /// </summary>
        private readonly IConnectionStringProvider originalProvider;
        private string connectionString;
        /// <summary>
        /// Declared dynamic, so the GetConnectionString call resolves at run time against the
        /// CachedInvoke wrapper built over this instance with a 10-second span.
        /// </summary>
        private dynamic cachedInvoke;

        public RedirectingConnectionStringProvider(
            IConnectionStringProvider originalProvider,
            IExternalLicenceConfiguration externalLicenceConfiguration,
            IDatabaseConnectionParametersRepository databaseConnectionParametersRepository,
            IDatabaseManager databaseManager)
        {
            this.originalProvider = originalProvider;
            this.externalLicenceConfiguration = externalLicenceConfiguration;
            this.databaseConnectionParametersRepository = databaseConnectionParametersRepository;
            this.databaseManager = databaseManager;
            this.databaseManager.DatabaseClosed += DatabaseManagerDatabaseClosed;
            this.databaseManager.DatabaseOpened += DatabaseManagerDatabaseOpened;
            cachedInvoke = new OnlineLicencing.ApplicationLayer.CachedInvoke<IConnectionStringProvider>(this, TimeSpan.FromSeconds(10));
        }

        #region IConnectionStringProvider

        public string AdministrationConnectionString
        {
            get
            {
                return originalProvider.AdministrationConnectionString;
            }
        }

        public string ConnectionString
        {
            get
            {
                // During database processing both the redirect and the cached field are bypassed,
                // so nothing read in that window is stored.
                if (databaseManager.DatabaseProcessing)
                {
                    return originalProvider.ConnectionString;
                }
                // Null or empty both trigger a new lookup; the open and close handlers below reset
                // the field to null.
                if (string.IsNullOrEmpty(connectionString))
                {
                    connectionString = cachedInvoke.GetConnectionString();
                }
                return connectionString;
            }
        }

        private void DatabaseManagerDatabaseClosed(object sender, DatabaseEventArgs e)
        {
            connectionString = null;
        }

        private void DatabaseManagerDatabaseOpened(object sender, DatabaseEventArgs e)
        {
            new OnlineLicencing.ApplicationLayer.CachedInvoke<IConnectionStringProvider>(this, TimeSpan.FromSeconds(10));
            connectionString = null;
        }

        #endregion IConnectionStringProvider

        public string GetConnectionString()
        {
            if (externalLicenceConfiguration.IsInitialExternalLicence)
            {
                try
                {
                    var location = externalLicenceConfiguration.ExternalLicenceServer;
                    var database = externalLicenceConfiguration.ExternalLicenceDatabase;
                    // UniqueName is built as [server].[database], so SRV1 and LIC give
                    // [SRV1].[LIC]. This record is what the parameter repository is queried with.
                    var dbjr = new Database.Interfaces.JoinedCompanyRecord()
                    {
                        Location = location,
                        DatabaseName = database,
                        UniqueName = $"[{location}].[{database}]"
                    };
                    if (databaseConnectionParametersRepository.GetDatabaseConnectionParameters(dbjr) is SQLDatabaseConnectionParameters dbcp)
                    {
                        // Integrated Security is always False here, so the stored login name and
                        // password are what authenticate.
                        var connectionString = $"Data Source={dbcp.Location};Initial Catalog={dbcp.DatabaseName};Integrated Security=False;User ID={dbcp.User.LoginName};Password={dbcp.User.Password};Max Pool Size=20;MultipleActiveResultSets=True;Encrypt=yes;TrustServerCertificate=no;";
                        try
                        {
                            // The connection is opened and disposed at once only to prove the
                            // database is reachable. Any failure becomes a connection-error
                            // ExternalLicenceException carrying the original exception.
                            using (var sqlConnection = new SqlConnection(connectionString))
                            {
                                sqlConnection.Open();
                            }
                        }
                        catch (Exception e)
                        {
                            throw new ExternalLicenceException("Wystąpił błąd podczas nawiązywania połączenia z bazą zawierającą licencję wielofirmową.", "EXTERNAL_LICENCE_DATABASE_CONNECTION_ERROR", e);
                        }
                        return connectionString;
                    }
                }
                catch (LicencingException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    throw new ExternalLicenceException("Wystąpił błąd podczas odczytywania konfiguracji licencji wielofirmowej.", "EXTERNAL_LICENCE_CONFIGURATION_ERROR", e);
                }
                // Reached when the repository returns no SQL connection parameters for the
                // configured database, which is reported as the licence database not being
                // attached to the company list.
                throw new ExternalLicenceException("Nie dołączono bazy danych z licencją wielofirmową. Proszę dołączyć bazę z licencją wielofirmową do listy firm.", "EXTERNAL_LICENCE_DATABASE_IS_NOT_ATTACHED", null);
            }
            // Without an initial external licence, the wrapped provider's current string is
            // returned as is.
            return originalProvider.ConnectionString;
        }
    }
}
