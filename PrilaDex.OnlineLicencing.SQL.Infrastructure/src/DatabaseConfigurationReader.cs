namespace PrilaDex.OnlineLicencing.SQL.Infrastructure
{
    #region inports
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;

    using System.Runtime.Serialization.Formatters.Binary;

    using PrilaDex.OnlineLicencing.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Providers;
    using PrilaDex.OnlineLicencing.Interfaces.Exceptions;

    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;

    using PrilaDex.OnlineLicencing.SQL.Infrastructure.DAL;
    using PrilaDex.OnlineLicencing.SQL.Infrastructure.Entities;
    #endregion

    /// <summary>
    /// Implementuje usługę odczytu konfiguracji przechowywanej w bazie.
    /// </summary>
    public class DatabaseConfigurationReader : IDatabaseConfigurationReader
    {
        #region constants
        /// <summary>
        /// Klucz konfiguracji w biazie.
        /// </summary>
        protected const string ConfigurationEntityKey = "ECA6E52E-79A5-422C-99A9-29F3759A8CA5";
        /// <summary>
        /// Klucz blokady.
        /// </summary>
        protected const string LockServiceResourceId = "FC4E6DA2-D0D3-4857-A4D1-EF242110C06D";
        #endregion constants

        #region readonly-fields
        /// <summary>
        /// Serializer konfiguracji.
        /// </summary>
        protected readonly BinaryFormatter binaryFormatter = new BinaryFormatter();
        #region address-classes
        /// <summary>
        /// Dostawca parametrów połączeniowych.
        /// </summary>
        protected readonly IConnectionStringProvider connectionStringProvider;
        #endregion
        #region crypto-classes
        /// <summary>
        /// Dostawca usług kryptograficznych.
        /// </summary>
        protected readonly ICryptographyService cryptographyService;
        /// <summary>
        /// Informacja o ustawieniu <see cref="connectionStringProvider"/>.
        /// </summary>
        protected readonly bool isConnectionStringProviderSet;
        #endregion
        #endregion readonly-fields

        #region fields
        /// <summary>
        /// Used only when no connection string provider was given. It stays null until
        /// ConnectionString is assigned, and every database read uses it as is.
        /// </summary>
        protected string connectionString;
        #endregion fields

        #region ctor
        /// <summary>
        /// Tworzy nową instancję z parametrów połączenia podanych do <c>App.config</c> projektu uruchomieniowego.
        /// </summary>
        /// <note><para><see cref="ConnectionString"/> jest ustawiane na wartość parametru
        /// "<c>LicencingEntities</c>" sekcji "<c>connectionStrings</c>" pliku <c>App.config</c> projektu uruchomieniowego.</para></note>
        public DatabaseConfigurationReader(ICryptographyService cryptographyService)
        {
            // This constructor leaves connectionStringProvider null, so ConnectionString must be
            // assigned before any configuration is read.
            this.cryptographyService = cryptographyService;

            // False keeps the ConnectionString setter usable.
            this.isConnectionStringProviderSet = false;
        }

        /// <summary>
        /// Tworzy nową instancję używając dostarczonego <see cref="IConnectionStringProvider"/> i <see cref="ICryptographyService"/>.
        /// </summary>
        /// <param name="connectionStringProvider"><see cref="IConnectionStringProvider"/></param>
        /// <param name="cryptographyService"><see cref="ICryptographyService"/></param>
        public DatabaseConfigurationReader(
            IConnectionStringProvider connectionStringProvider,
            ICryptographyService cryptographyService
        )
        {
            this.connectionStringProvider = connectionStringProvider;
            this.cryptographyService = cryptographyService;

            // A null provider falls back to the settable connectionString field, the same as the
            // other constructor.
            this.isConnectionStringProviderSet = (connectionStringProvider != null);
        }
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
                // Once a provider is set, the string comes only from it. A value assigned here
                // would never be read, so the assignment is refused.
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
        /// Zwraca kolekcję kluczy konfiguracji.
        /// </summary>
        /// <returns>Kolekcja kluczy konfiguracji.</returns>
        public IEnumerable<string> GetConfigurationKeys()
        {
            try
            {
                // A missing configuration row yields null, which is reported as an empty key list
                // rather than as an error.
                var configurationDictionary = GetConfigurationDictionary();

                // This is the dictionary's own key collection, not a copy.
                return configurationDictionary != null
                    ? configurationDictionary.Keys
                    : Enumerable.Empty<string>()
                ;
            }
            catch (LicencingException)
            {
                // Licensing errors that are already wrapped pass through unchanged. Anything else
                // is wrapped once.
                throw;
            }
            catch (Exception exception)
            {
                throw new LicencingException("Nie odczytać kluczy konfiguracji.", "UNKNOWN_ERROR", exception);
            }
        }

        /// <summary>
        /// Odczytuje wartość konfiguracji powiązanej z podanym kluczem.
        /// </summary>
        /// <typeparam name="T">Typ wartości.</typeparam>
        /// <param name="key">Klucz konfiguracji.</param>
        /// <returns>Wartość konfiguracji, która stowarzyszona jest z podany kluczem lub <c>default(<typeparamref name="T"/>) jeżeli nie znaleziono konfiguracji dla podaneo klucza.</c></returns>
        public T GetConfigurationValue<T>(string key)
        {
            try
            {
                object value;
                var configurationDictionary = GetConfigurationDictionary();

                // A missing row, a missing key or a stored value of another type, including null,
                // all give default(T). For example, a value stored as int and read as long returns
                // 0, because a boxed int is not a long.
                return configurationDictionary != null && configurationDictionary.TryGetValue(key, out value) && value is T
                    ? (T)value
                    : default(T)
                ;
            }
            catch (LicencingException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new LicencingException("Nie można odczytać konfiguracji.", "UNKNOWN_ERROR", exception);
            }
        }
        #endregion public-methods

        #region protected-methods
        /// <summary>
        /// Deserializuje konfigurację z <see cref="LicencingEntity"/>.
        /// </summary>
        /// <param name="configurationEntity"><see cref="LicencingEntity"/></param>
        /// <exception cref="LicencingException">Wystąpił nieznany błąd.</exception>
        /// <returns>Dictionary z konfiguracją.</returns>
        protected virtual Dictionary<string, object> DeserializeConfigurationEntity(LicencingEntity configurationEntity)
        {
            try
            {
                // The read path undoes the write path step by step: Base64 text, then decryption,
                // then binary deserialization. A null Value or text that is not Base64 fails here
                // and is wrapped below with the UNKNOWN_ERROR code.
                byte[] encryptedData = Convert.FromBase64String(configurationEntity.Value);
                byte[] confEntityBytes = cryptographyService.Decrypt(encryptedData);
                using (var stream = new MemoryStream(confEntityBytes))
                {
                    var configurationDictionary = binaryFormatter.Deserialize(stream);

                    // A payload that is not a Dictionary<string, object> throws
                    // InvalidCastException, which also becomes a LicencingException.
                    return (Dictionary<string, object>)configurationDictionary;
                }
            }
            catch (Exception exception)
            {
                throw new LicencingException("Nie można odczytać konfiguracji.", "UNKNOWN_ERROR", exception);
            }
        }

        /// <summary>
        /// Zwraca konfigurację sieciową w postacie <see cref="Dictionary{TKey, TValue}"/>.
        /// </summary>
        /// <returns>Konfiguracja sieciowa w postacie <see cref="Dictionary{TKey, TValue}"/></returns>
        protected virtual Dictionary<string, object> GetConfigurationDictionary()
        {
            LicencingEntity configurationEntity = null;
            // The context is disposed before deserializing, because only the entity's Value string
            // is needed after the query.
            using (var context = new LicencingDbContext(this.ConnectionString))
            {
                // The whole configuration is a single row in LicencingEntities, identified by the
                // fixed ConfigurationEntityKey.
                configurationEntity = context.LicencingEntities
                    .FirstOrDefault(i => i.Key == ConfigurationEntityKey)
                ;
            }

            if (configurationEntity == null)
            {
                // No row means nothing has been stored yet, and callers treat null as an empty
                // configuration.
                return null;
            }

            return DeserializeConfigurationEntity(configurationEntity);
        }
        #endregion protected-methods
    }
}
