using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Database.Interfaces;

namespace PrilaDex.Database.ApplicationLayer
{
    /// <summary>
    /// Base of the database managers. It keeps the current database and the module database
    /// registrations and raises the manager's events; opening and closing the database itself is
    /// left to OpenDatabaseInt and CloseDatabaseInt of the derived manager, which raises the
    /// opening, opened and closed events (FireDatabase...) when its store reports them.
    /// </summary>
    public abstract class BaseDatabaseManager : IDatabaseManager
    {
        protected IDatabaseConnectionParametersRepository connectionRepository;

        protected IDatabaseInfoRepository databaseInfoRepository;

        /// <summary>
        /// Null while no database is open.
        /// </summary>
        protected IDatabaseIndicator currentDatabase;

        /// <summary>
        /// Registrations by module code.
        /// </summary>
        protected Dictionary<string, ModuleDatabaseRegistration> moduleDatabaseRegistrations = new Dictionary<string, ModuleDatabaseRegistration>();

        protected BaseDatabaseManager(IDatabaseConnectionParametersRepository connectionRepository, IDatabaseInfoRepository databaseInfoRepository)
        {
            this.connectionRepository = connectionRepository;
            this.databaseInfoRepository = databaseInfoRepository;
            this.CanInstallOrUpgradeModules = true;
        }

        public event EventHandler<CancelDatabaseEventArgs> DatabaseOpening;

        public event EventHandler<DatabaseEventArgs> DatabaseOpened;

        public event EventHandler<CancelDatabaseEventArgs> DatabaseClosing;

        public event EventHandler<DatabaseEventArgs> DatabaseClosed;

        public bool IsDatabaseOpened
        {
            get { return this.currentDatabase != null; }
        }

        public IDatabaseIndicator CurrentDatabase
        {
            get { return this.currentDatabase; }
        }

        public abstract bool DatabaseProcessing { get; }

        public bool CanInstallOrUpgradeModules { get; set; }

        /// <summary>
        /// Opens the database with the connection parameters the repository knows for it (null
        /// when it knows none).
        /// </summary>
        public void OpenDatabase(IDatabaseIndicator database)
        {
            if (database == null)
            {
                throw new DatabaseException("Nie przekazano bazy danych przeznaczonej do otwarcia.");
            }

            IDatabaseConnectionParameters connectionParams = this.connectionRepository != null
                ? this.connectionRepository.GetDatabaseConnectionParameters(database)
                : null;

            this.OpenDatabaseInt(database, connectionParams);
        }

        /// <summary>
        /// A handler of DatabaseClosing may cancel; then the database stays open and the reason is
        /// thrown as a DatabaseException.
        /// </summary>
        public void CloseDatabase()
        {
            this.FireDatabaseClosing();
            this.CloseDatabaseInt();
        }

        /// <summary>
        /// The parameters have to name the database that is joined.
        /// </summary>
        public virtual void CheckCanJoinDatabase(IDatabaseIndicator database, IDatabaseConnectionParameters connectionParams)
        {
            if (connectionParams == null)
            {
                throw new DatabaseException("Brak parametrów połączenia z firmą '{0}'.", database.UniqueName);
            }

            if (!string.Equals(connectionParams.DatabaseName, database.DatabaseName, StringComparison.OrdinalIgnoreCase)
                || !string.Equals(connectionParams.Location, database.Location, StringComparison.OrdinalIgnoreCase))
            {
                throw new DatabaseException("Parametry połączenia nie dotyczą firmy '{0}'.", database.UniqueName);
            }
        }

        /// <summary>
        /// A later registration of the same module code replaces the earlier one.
        /// </summary>
        public void RegisterModuleDatabase(ModuleDatabaseRegistration moduleDatabaseRegistration)
        {
            this.moduleDatabaseRegistrations[moduleDatabaseRegistration.ModuleCode] = moduleDatabaseRegistration;
        }

        protected abstract void OpenDatabaseInt(IDatabaseIndicator database, IDatabaseConnectionParameters connectionParams);

        protected abstract void CloseDatabaseInt();

        /// <summary>
        /// Installs the registered modules missing from the database and upgrades those whose
        /// database version is lower than the registered one, then saves the new version. A module
        /// without an installer (or upgrader) for what it needs is left as it is.
        /// </summary>
        protected void InstallOrUpgradeModules(IDatabaseIndicator database)
        {
            IList<ModuleDatabaseInfo> installedModules = this.databaseInfoRepository.GetModuleDatabaseInfos();

            foreach (ModuleDatabaseRegistration registration in this.moduleDatabaseRegistrations.Values)
            {
                ModuleDatabaseInfo installed = installedModules.FirstOrDefault(m => string.Equals(m.ModuleCode, registration.ModuleCode));

                if (installed == null)
                {
                    if (registration.DatabaseInstaller == null)
                    {
                        continue;
                    }

                    registration.DatabaseInstaller.InstallDatabase();
                    registration.DatabaseInstaller.InstallCurrentPredefinedData();
                }
                else
                {
                    Version installedVersion = installed.DatabaseVersionVersion;
                    Version registeredVersion = registration.DatabaseVersionVersion;
                    if (registeredVersion == null || (installedVersion != null && installedVersion >= registeredVersion))
                    {
                        continue;
                    }

                    if (registration.DatabaseUpgrader2 != null)
                    {
                        registration.DatabaseUpgrader2.UpgradeDatabase(installedVersion, registeredVersion);
                    }
                    else if (registration.DatabaseUpgrader != null)
                    {
                        registration.DatabaseUpgrader.UpgradeDatabase(installed.DatabaseVersion);
                    }
                    else
                    {
                        continue;
                    }
                }

                this.databaseInfoRepository.SaveModuleDatabaseInfo(new ModuleDatabaseInfo(registration));
            }
        }

        /// <summary>
        /// Throws a DatabaseException with the handler's reason when a handler cancels.
        /// </summary>
        protected void FireDatabaseOpening()
        {
            var args = new CancelDatabaseEventArgs(this.currentDatabase);
            this.DatabaseOpening?.Invoke(this, args);
            if (args.Cancel)
            {
                throw new DatabaseException(args.CancelReason ?? "Otwieranie bazy danych zostało anulowane.");
            }
        }

        protected void FireDatabaseOpened()
        {
            this.DatabaseOpened?.Invoke(this, new DatabaseEventArgs(this.currentDatabase));
        }

        /// <summary>
        /// Throws a DatabaseException with the handler's reason when a handler cancels.
        /// </summary>
        protected void FireDatabaseClosing()
        {
            var args = new CancelDatabaseEventArgs(this.currentDatabase);
            this.DatabaseClosing?.Invoke(this, args);
            if (args.Cancel)
            {
                throw new DatabaseException(args.CancelReason ?? "Zamykanie bazy danych zostało anulowane.");
            }
        }

        protected void FireDatabaseClosed()
        {
            this.DatabaseClosed?.Invoke(this, new DatabaseEventArgs(this.currentDatabase));
        }
    }
}
