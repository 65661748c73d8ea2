/*
 * Supplies the connection string for the database that holds the multi-company licence, built from
 * the server and database names in the external licence configuration. ConnectionString resolves
 * the string lazily through GetConnectionString, called via a dynamic wrapper, and keeps the
 * result in a field. The database manager's opened and closed events clear that field, so the next
 * read resolves the string again for the newly active database. GetConnectionString tests the
 * string by opening a connection before returning it and reports failures as
 * ExternalLicenceException with an error code.
 */
namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Providers
{
    using System;
    using System.Data.SqlClient;
    using PrilaDex.Database.ApplicationLayer;
    using PrilaDex.Database.Interfaces;
    using PrilaDex.OnlineLicencing.ApplicationLayer;
    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Exceptions;

    /// <summary>
    /// ExternalConnectionStringProvider
    /// </summary>
    public class ExternalConnectionStringProvider : IConnectionStringProvider, PrilaDex.OnlineLicencing.Interfaces.Providers.IConnectionStringProvider
    {
        private readonly IExternalLicenceConfiguration externalLicenceConfiguration;
        private readonly IDatabaseConnectionParametersRepository databaseConnectionParametersRepository;
        private readonly IDatabaseManager databaseManager;
        private string connectionString;
        /// <summary>
        /// The field is dynamically typed, so the GetConnectionString call made through it is bound
        /// at run time. It is built around this same instance with a ten-second span.
        /// </summary>
        private dynamic cachedInvoke;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalConnectionStringProvider" /> class.
        /// </summary>
        /// <param name="externalLicenceConfiguration">IExternalLicenceConfiguration Asystent ustawień licencji wielofirmowej</param>
        /// <param name="databaseConnectionParametersRepository">IDatabaseConnectionParametersRepository Asystent pozyskiwania parametrów połączenia z bazą</param>
        /// <param name="databaseManager">IDatabaseManager Manager bazy danych</param>
        public ExternalConnectionStringProvider(
            IExternalLicenceConfiguration externalLicenceConfiguration,
            IDatabaseConnectionParametersRepository databaseConnectionParametersRepository,
            IDatabaseManager databaseManager)
        {
            this.externalLicenceConfiguration = externalLicenceConfiguration;
            this.databaseConnectionParametersRepository = databaseConnectionParametersRepository;
            this.databaseManager = databaseManager;
            // Both handlers only reset the cached string; subscribing here is what keeps the cache
            // in step with database switches.
            this.databaseManager.DatabaseClosed += this.DatabaseManagerDatabaseClosed;
            this.databaseManager.DatabaseOpened += this.DatabaseManagerDatabaseOpened;

            this.cachedInvoke = new CachedInvoke<IConnectionStringProvider>(this, TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// AdministrationConnectionString
        /// </summary>
        public string AdministrationConnectionString
        {
            get
            {
                // No administration connection is offered for the external licence database, so
                // callers always get null.
                return null;
            }
        }

        /// <summary>
        /// ConnectionString
        /// </summary>
        public string ConnectionString
        {
            get
            {
                // While the manager reports processing, null is returned and the cached value is
                // neither read nor refreshed.
                if (this.databaseManager.DatabaseProcessing)
                {
                    return null;
                }

                // An empty string counts as unresolved. When GetConnectionString yields null
                // because there is no external licence, every later read calls it again instead of
                // caching the miss.
                if (string.IsNullOrEmpty(this.connectionString))
                {
                    this.connectionString = this.cachedInvoke.GetConnectionString();
                }

                return this.connectionString;
            }
        }

        /// <summary>
        /// Metoda wywoływana zdarzeniem kiedy zostanie zamknięta baza.
        /// </summary>
        /// <param name="sender">Klasa wywołujaca zdarzenie</param>
        /// <param name="e">Argumenty</param>
        private void DatabaseManagerDatabaseClosed(object sender, DatabaseEventArgs e)
        {
            // Clearing forces the next ConnectionString read to resolve the string again.
            this.connectionString = null;
        }

        /// <summary>
        /// Metoda wywoływana zdarzeniem kiedy zostanie otwarta baza.
        /// </summary>
        /// <param name="sender">Klasa wywołujaca zdarzenie</param>
        /// <param name="e">Argumenty</param>
        private void DatabaseManagerDatabaseOpened(object sender, DatabaseEventArgs e)
        {
            new CachedInvoke<IConnectionStringProvider>(this, TimeSpan.FromSeconds(10));
            // Clearing on open makes the first read after a database switch rebuild the string
            // from the current configuration.
            this.connectionString = null;
        }

        /// <summary>
        /// Zwraca connection string do bazy z licencją wielofirmową.
        /// </summary>
        /// <returns>Connection string</returns>
        public string GetConnectionString()
        {
            // Without an initial external licence, everything is skipped and the method returns
            // null at its end.
            if (this.externalLicenceConfiguration.IsInitialExternalLicence)
            {
                try
                {
                    string location = this.externalLicenceConfiguration.ExternalLicenceServer;
                    string dbname = this.externalLicenceConfiguration.ExternalLicenceDatabase;

                    // UniqueName puts both names in brackets; for example, server SRV and database
                    // Lic give [SRV].[Lic].
                    var isr = new PrilaDex.Database.Interfaces.JoinedCompanyRecord()
                    {
                        Location = location,
                        DatabaseName = dbname,
                        UniqueName = $"[{location}].[{dbname}]"
                    };

                    // If the result is null or not the SQL parameter type, connectionParams is
                    // null and control falls through to the not-attached exception below.
                    var connectionParams = this.databaseConnectionParametersRepository.GetDatabaseConnectionParameters(isr) as PrilaDex.Database.SQL.DAL.SQLDatabaseConnectionParameters;
                    if (connectionParams != null)
                    {
                        string result = $"Data Source={connectionParams.Location};Initial Catalog={connectionParams.DatabaseName};Integrated Security=False;User ID={connectionParams.User.LoginName};Password={connectionParams.User.Password};Max Pool Size=20;MultipleActiveResultSets=True;Encrypt=yes;TrustServerCertificate=yes;";

                        try
                        {
                            // Opening and then disposing a connection checks the server, catalog
                            // and credentials before the string is handed back for caching.
                            using (SqlConnection conn = new SqlConnection(result))
                            {
                                conn.Open();
                            }
                        }
                        catch (Exception dbException)
                        {
                            throw new ExternalLicenceException("Wystąpił błąd podczas nawiązywania połączenia z bazą zawierającą licencję wielofirmową.", "EXTERNAL_LICENCE_DATABASE_CONNECTION_ERROR", dbException);
                        }

                        return result;
                    }
                }
                catch (LicencingException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw new ExternalLicenceException("Wystąpił błąd podczas odczytywania konfiguracji licencji wielofirmowej.", "EXTERNAL_LICENCE_CONFIGURATION_ERROR", ex);
                }

                // Reached only when the repository gave no SQL connection parameters for the
                // configured server and database.
                throw new ExternalLicenceException("Nie dołączono bazy danych z licencją wielofirmową. Proszę dołączyć bazę z licencją wielofirmową do listy firm.", "EXTERNAL_LICENCE_DATABASE_IS_NOT_ATTACHED", null);
            }

            return null;
        }
    }
}
