namespace PrilaDex.OnlineLicencing.SQL.Infrastructure
{
    #region inports
    using System;
    using System.Linq;

    using PrilaDex.OnlineLicencing.Interfaces.Providers;

    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;

    using PrilaDex.OnlineLicencing.SQL.Infrastructure.DAL;
    using PrilaDex.OnlineLicencing.SQL.Infrastructure.Entities;

    #endregion

    /// <summary>
    /// Implementuje repozytorium licencji nasadzenia baz danych.
    /// </summary>
    public class DatabaseLicenceRepository : IDatabaseLicenceRepository
    {
        #region constants
        /// <summary>
        /// Klucz licencji w biazie.
        /// </summary>
        protected const string licenceKey = "725F819A-1114-4963-BF14-BDF925A1B256";
        #endregion constants
        #region readonly-fields
        #region address-classes
        /// <summary>
        /// Dostawca parametrów połączeniowych.
        /// </summary>
        protected readonly IConnectionStringProvider connectionStringProvider;
        /// <summary>
        /// Informacja o ustawieniu <see cref="connectionStringProvider"/>.
        /// </summary>
        protected readonly bool isConnectionStringProviderSet;
        #endregion address-classes
        #endregion readonly-fields

        #region fields
        /// <summary>
        /// Parametry połączeniowe.
        /// </summary>
        protected string connectionString;
        #endregion fields

        #region ctor

        #region DatabaseLicenceRepository()
        /// <summary>
        /// Tworzy nową instancję z parametrów połączenia podanych do <c>App.config</c> projektu uruchomieniowego.
        /// </summary>
        /// <note><para><see cref="ConnectionString"/> jest ustawiane na wartość parametru
        /// "<c>LicencingEntities</c>" sekcji "<c>connectionStrings</c>" pliku <c>App.config</c> projektu uruchomieniowego.</para></note>
        public DatabaseLicenceRepository()
        {
            // Without a provider, the ConnectionString setter must be called before the licence is
            // read or saved.
            this.isConnectionStringProviderSet = false;
        }
        #endregion

        #region DatabaseLicenceRepository(IConnectionStringProvider connectionStringProvider)
        /// <summary>
        /// Tworzy nową instancję przy użyciu dostarczonego <paramref name="connectionStringProvider"/>
        /// </summary>
        /// <param name="connectionStringProvider"><see cref="IConnectionStringProvider"/></param>
        public DatabaseLicenceRepository(
            IConnectionStringProvider connectionStringProvider
        )
        {
            this.connectionStringProvider = connectionStringProvider;

            // A null provider falls back to the settable connectionString field.
            this.isConnectionStringProviderSet = (connectionStringProvider != null);
        }
        #endregion

        #endregion ctor

        #region public-properties
        /// <summary>
        /// Parametry połączenia do bazy danych.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                // The provider is asked on every access, so it may hand out a different string
                // each time.
                return isConnectionStringProviderSet
                    ? connectionStringProvider.ConnectionString
                    : connectionString
                ;
            }
            set
            {
                // Once a provider is set, the string comes only from it, so assigning a value is
                // refused.
                if (isConnectionStringProviderSet)
                {
                    throw new InvalidOperationException("Parametry połączeniowe są dostarczane przez ConnectionStringProvidera.");
                }

                connectionString = value;
            }
        }
        #endregion public-properties

        #region public-methods
        /// <summary>
        /// Odczytuje licencje.
        /// </summary>
        /// <returns>Licencje w formacie xml.</returns>
        public string GetLicence()
        {
            using (var context = new LicencingDbContext(ConnectionString))
            {
                // The licence shares the LicencingEntities table with the configuration, under its
                // own fixed licenceKey.
                var row = context.LicencingEntities.FirstOrDefault(i => i.Key == licenceKey);

                // When no licence is stored, null is returned rather than an exception.
                return row != null ? row.Value : null;
            }
        }

        /// <summary>
        /// Zapisuje licencje.
        /// </summary>
        /// <param name="licenceXml">Licencje w formacie xml.</param>
        public void SaveLicence(string licenceXml)
        {
            using (var context = new LicencingDbContext(ConnectionString))
            {
                // Pobiera, a jeżeli nie ma zapisu, to go utwozy.
                var row = context.LicencingEntities.FirstOrDefault(i => i.Key == licenceKey);
                // This is an upsert within one context: an existing tracked row is updated,
                // otherwise a new row is added, and SaveChanges writes either one. Unlike the
                // configuration, the XML is stored as given, without encryption or Base64.
                if (row == null)
                {
                    row = new LicencingEntity() { Key = licenceKey };

                    context.LicencingEntities.Add(row);
                }

                // Zapisuje wartość i zapisuje do bazy.
                row.Value = licenceXml;
                context.SaveChanges();
            }
        }
        #endregion
    }
}
