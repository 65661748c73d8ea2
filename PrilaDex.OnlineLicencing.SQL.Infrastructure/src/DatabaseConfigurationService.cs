namespace PrilaDex.OnlineLicencing.SQL.Infrastructure
{
    #region imports
    using System;
    using System.IO;
    using System.Threading;

    using PrilaDex.OnlineLicencing.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Providers;
    using PrilaDex.OnlineLicencing.Interfaces.Exceptions;

    using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;

    using PrilaDex.OnlineLicencing.SQL.Infrastructure.DAL;
    using PrilaDex.OnlineLicencing.SQL.Infrastructure.Entities;

    using System.Collections.Generic;
    #endregion imports

    /// <summary>
    /// Implementuje usługę konfiguracji przechowywanej w bazie.
    /// </summary>
    public class DatabaseConfigurationService : DatabaseConfigurationReader, IDatabaseConfigurationService
    {
        #region constants
        /// <summary>
        /// Czas odświeżenia konfiguracji.
        /// </summary>
        private TimeSpan configurationRefreshInterval = TimeSpan.FromMinutes(5);
        #endregion constants

        #region fileds
        /// <summary>
        /// Aktualna konfiguracja.
        /// </summary>
        private Dictionary<string, object> currentConfigurationDictionary;
        /// <summary>
        /// Data odświeżenia konfiguracji.
        /// </summary>
        private DateTime configurationRefreshDate = DateTime.MinValue;
        #region multi-thread-fields
        /// <summary>
        /// Referencja lock'a odczytu konfiguracji.
        /// </summary>
        private readonly object getConfigLock = new object();
        /// <summary>
        /// Początkowa konfiguracja.
        /// </summary>
        private Dictionary<string, object> initialConfigurationDictionary;
        #endregion 
        #region address-classes
        /// <summary>
        /// Dostawca statusu bazy danych.
        /// </summary>
        private readonly IDatabaseStateProvider databaseStateProvider;
        #endregion address-classes
        #endregion fileds

        #region services
        /// <summary>
        /// Usługa blokad.
        /// </summary>
        private readonly ILockService lockService;
        #endregion services

        #region ctor
        /// <summary>
        /// Tworzy i inicjuje nową instancję klasy <see cref="DatabaseConfigurationService"/>.
        /// </summary>
        /// <param name="connectionStringProvider"><see cref="IConnectionStringProvider"/></param>
        /// <param name="cryptographyService"><see cref="ICryptographyService"/></param>
        /// <param name="databaseStateProvider"><see cref="IDatabaseStateProvider"/></param>
        /// <param name="lockService"><see cref="ILockService"/></param>
        public DatabaseConfigurationService(
            IConnectionStringProvider connectionStringProvider,
            ICryptographyService cryptographyService,
            IDatabaseStateProvider databaseStateProvider,
            ILockService lockService
            )
            : base(connectionStringProvider, cryptographyService)
        {
            // Zapamiętuje przekazane przez IoC obiekty
            this.lockService = lockService;
            // databaseStateProvider is dereferenced right below, so a null argument throws here.
            // The subscription also keeps this instance referenced for as long as the provider
            // lives.
            this.databaseStateProvider = databaseStateProvider;
            // Rejestruje handlera do zdarzenia zamykania bazy, które powoduje wyczyszczenie pól.
            this.databaseStateProvider.DatabaseClosed += DatabaseStateProviderDatabaseClosed;
        }
        #endregion
        #region public-methods
        /// <summary>
        /// Usuwa konfigurację dla podanego klucza.
        /// </summary>
        /// <param name="key">Klucz konfiguracji do usunięcia.</param>
        public void ClearConfigurationValue(string key)
        {
            try
            {
                // The lock is taken before the forced reload, so the read, the removal and the
                // save all happen under the shared resource lock. It is released in finally even
                // when the key is absent.
                SetExclusiveLock();

                // Passing true bypasses the cache, so the removal is applied to what is currently
                // stored rather than to a copy up to five minutes old.
                var configurationDictionary = GetConfigurationDictionary(true);
                if (configurationDictionary == null)
                {
                    // Nothing is stored, or the database is closed, so there is nothing to remove
                    // and nothing is written.
                    return;
                }
                if (configurationDictionary.ContainsKey(key))
                {
                    // This removes the key from the cached dictionary instance itself, so readers
                    // of that instance see the change before the save completes.
                    configurationDictionary.Remove(key);
                    // Zapisuje zmiany do bazy.
                    SaveConfigurationDictionary(configurationDictionary, true);
                }
            }
            catch (LicencingException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new LicencingException("Nie można usunąć konfiguracji.", "UNKNOWN_ERROR", exception);
            }
            finally
            {
                ReleaseExclusiveLock();
            }
        }

        /// <summary>
        /// Odczytuje wartość konfiguracji powiązanej z podanym kluczem z wartości z przed rozpoczęcia audytowanego procesu.
        /// </summary>
        /// <typeparam name="T">Typ konfiguracji.</typeparam>
        /// <param name="key">Klucz konfiguracji.</param>
        /// <returns>Wartość konfiguracji, która stowarzyszona jest z podany kluczem lub <c>default(<typeparamref name="T"/>)</c> jeżeli nie znaleziono konfiguracji dla podaneo klucza.</returns>
        public T GetInitialConfigurationValue<T>(string key)
        {
            try
            {
                object value = null;
                // Jeżeli konfiguracja początkowa nie została jeszcze odczytana.
                if (initialConfigurationDictionary == null)
                {
                    // Odczytuje konfigurację.
                    GetConfigurationDictionary();
                }
                // If the database is closed, the load above returns early and the snapshot stays
                // null, so default(T) is returned. A type mismatch also gives default(T).
                return initialConfigurationDictionary != null && initialConfigurationDictionary.TryGetValue(key, out value) && value is T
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

        /// <summary>
        /// Ustawia wartość konfiguracji dla podanego klucza.
        /// </summary>
        /// <typeparam name="T">Typ konfiguracji.</typeparam>
        /// <param name="key">Klucz konfiguracji.</param>
        /// <param name="value">Wartość konfiguracji.</param>
        public void SetConfigurationValue<T>(string key, T value)
        {
            try
            {
                // This flag chooses between updating and inserting in the save. It is false only
                // when no configuration row was found.
                bool configurationDictionaryExists = true;

                SetExclusiveLock();

                // Passing true forces a reload under the lock, so the write starts from what is
                // currently stored.
                var configurationDictionary = GetConfigurationDictionary(true);

                if (configurationDictionary == null)
                {
                    // A null result leads to a new dictionary, which is saved as a new row.
                    configurationDictionary = new Dictionary<string, object>();
                    configurationDictionaryExists = false;
                }

                // The indexer adds the key or replaces its value. The value must be serializable
                // by BinaryFormatter, otherwise the save fails and the failure is wrapped.
                configurationDictionary[key] = value;

                SaveConfigurationDictionary(configurationDictionary, configurationDictionaryExists);
            }
            catch (LicencingException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new LicencingException("Nie można zapisać konfiguracji.", "UNKNOWN_ERROR", exception);
            }
            finally
            {
                ReleaseExclusiveLock();
            }
        }
        #endregion public-methods

        #region protected-methods
        /// <summary>
        /// Zwraca konfigurację sieciową w postaci <see cref="Dictionary{TKey, TValue}"/>.
        /// </summary>
        /// <returns>Konfiguracja sieciowa w postacie <see cref="Dictionary{TKey, TValue}"/></returns>
        protected override Dictionary<string, object> GetConfigurationDictionary()
        {
            // This parameterless override is what the base reader's public methods call. It serves
            // the cache and reloads only after the refresh interval.
            return GetConfigurationDictionary(false);
        }

        /// <summary>
        /// Zwraca konfigurację sieciową w postacie <see cref="Dictionary{TKey, TValue}"/>.
        /// </summary>
        /// <param name="refresh">true, jeśli należy wymusić odświeżenie</param>
        /// <returns>Konfiguracja sieciowa w postacie <see cref="Dictionary{TKey, TValue}"/></returns>
        protected Dictionary<string, object> GetConfigurationDictionary(bool refresh)
        {
            // Sprawdza, czy baza jest czynna.
            if (!databaseStateProvider.IsDatabaseOpened)
            {
                // With the database closed, this returns null without touching the cache or the
                // initial snapshot. The check runs before getConfigLock is taken.
                return null;
            }

            // getConfigLock serializes loading within this instance. Writes additionally take the
            // lockService lock. For example, a load at 10:00 is reused until 10:05, and
            // DateTime.MinValue always forces a load.
            lock (getConfigLock)
            {
                // Jeżeli należy odświeżyć konfigurację lub upłynął czas jej odświeżenia.
                if (refresh || (configurationRefreshDate.Add(configurationRefreshInterval) < DateTime.Now))
                {
                    try
                    {
                        currentConfigurationDictionary = base.GetConfigurationDictionary();
                    }
                    catch
                    {
                        // A failed load drops the cached copy so stale data is not served. The
                        // refresh date is left unchanged.
                        currentConfigurationDictionary = null;
                        throw;
                    }
                    // The refresh date is stamped only after a successful load, in local time.
                    configurationRefreshDate = DateTime.Now;

                    // Aktualizuje początkową konfigurację jeżeli nalezy inicjować jej wartość.
                    if (initialConfigurationDictionary == null)
                    {
                        // An empty dictionary is stored when no row exists, so the snapshot counts
                        // as taken and is not replaced until DatabaseClosed resets it.
                        initialConfigurationDictionary = currentConfigurationDictionary ?? new Dictionary<string, object>();
                    }
                }
            }

            return currentConfigurationDictionary;
        }
        #endregion protected-methods

        #region handlers
        /// <summary>
        /// Handler zdarzenia <see cref="IDatabaseStateProvider.DatabaseClosed"/>.
        /// </summary>
        /// <param name="sender">Wysyłający zdarzenie.</param>
        /// <param name="e">Argumenty zdarzenia.</param>
        private void DatabaseStateProviderDatabaseClosed(object sender, EventArgs e)
        {
            // Czyści pola klasy.
            initialConfigurationDictionary = null;
            currentConfigurationDictionary = null;
            // MinValue makes the next read reload from the database.
            configurationRefreshDate = DateTime.MinValue;
        }
        #endregion 

        #region private-methods
        private void ReleaseExclusiveLock()
        {
            // This must use the same resource id and arguments as SetExclusiveLock.
            lockService.UnlockResource(LockServiceResourceId, 1);
        }

        /// <summary>
        /// Zapisuje konfigurację.
        /// </summary>
        /// <param name="configurationDictionary"><see cref="Dictionary{TKey, TValue}"/></param>
        /// <param name="update">Jeżeli <c>true</c>, to nalezy zaktualizować istniejącą konfiguracje, w przeciwnym wypadku - utworzyć nową.</param>
        private void SaveConfigurationDictionary(
            Dictionary<string, object> configurationDictionary,
            bool update
        )
        {
            try
            {
                using (var context = new LicencingDbContext(ConnectionString))
                {
                    byte[] binaryConfiguration;

                    // 4096 is only the initial capacity. ToArray copies just the bytes that were
                    // written.
                    using (var stream = new MemoryStream(4096))
                    {
                        binaryFormatter.Serialize(stream, configurationDictionary);

                        binaryConfiguration = stream.ToArray();
                    }

                    // The value is written as serialize, then encrypt, then Base64, the exact
                    // reverse of DeserializeConfigurationEntity, so changing one side requires
                    // changing the other.
                    var confEntity = new LicencingEntity()
                    {
                        Key = ConfigurationEntityKey,

                        Value = Convert.ToBase64String(cryptographyService.Encrypt(binaryConfiguration)),
                    };

                    // A new entity is attached instead of being loaded, so no read precedes the
                    // write. Its state then decides between an UPDATE (Modified, all properties)
                    // and an INSERT (Added).
                    context.LicencingEntities.Attach(confEntity);

                    context.Entry(confEntity).State = update
                        ? System.Data.Entity.EntityState.Modified
                        : System.Data.Entity.EntityState.Added
                    ;
                    
                    context.SaveChanges();
                }
                // This forces the next read to reload from the database instead of returning the
                // cached dictionary.
                configurationRefreshDate = DateTime.MinValue;
            }
            catch (Exception exception)
            {
                throw new LicencingException(
                    update ? "Nie można aktualizować konfiguracji." : "Nie można utworzyć konfiguracji.",
                    "UNKNOWN_ERROR", exception
                );
            }
            finally
            {
                ReleaseExclusiveLock();
            }
        }

        private void SetExclusiveLock()
        {
            int attemptCount = 0;
            // Powtarza próby dostępu do blokady wielokrotnie, bo może być zajęta przez inny proces.
            while (!lockService.LockResource(LockServiceResourceId, 1))
            {
                Thread.Sleep(50);
                // Example: with the lock always busy, LockResource is called 6 times with a 50 ms
                // sleep after each call, about 300 ms in all, before the exception is thrown.
                if (attemptCount++ >= 5)
                {
                    throw new LicencingException("Nie można uzyskać blokady na konfiguracji.", "UNKNOWN_ERROR", null);
                }
            }
        }
        #endregion 
    }
}
