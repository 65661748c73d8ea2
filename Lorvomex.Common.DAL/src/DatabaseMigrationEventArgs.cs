using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Argumenty zdarzenia <see cref="FDatabase.StartingDatabaseMigration"/>; procedura obsługi może anulować migrację.
    /// </summary>
    public class StartingDatabaseMigrationEventArgs : EVRIVIKCancelEventArgs
    {
        public StartingDatabaseMigrationEventArgs(DatabaseMigrationParameters migrationParameters)
        {
            MigrationParameters = migrationParameters;
        }

        /// <summary>
        /// Parametry migracji.
        /// </summary>
        public DatabaseMigrationParameters MigrationParameters { get; private set; }
    }

    /// <summary>
    /// Argumenty zdarzenia <see cref="FDatabase.MigrateDatabase"/>.
    /// </summary>
    public class MigrateDatabaseEventArgs : EventArgs
    {
        public MigrateDatabaseEventArgs(DatabaseMigrationParameters migrationParameters)
        {
            MigrationParameters = migrationParameters;
        }

        /// <summary>
        /// Parametry migracji.
        /// </summary>
        public DatabaseMigrationParameters MigrationParameters { get; private set; }
    }

    /// <summary>
    /// Argumenty zdarzeń wyłączania modułów; procedura obsługi może anulować wyłączenie.
    /// </summary>
    public class DisableModulesEventArgs : EVRIVIKCancelEventArgs
    {
        public DisableModulesEventArgs(IList<IModuleDataBaseVersion2> modules)
        {
            Modules = modules;
        }

        /// <summary>
        /// Moduły do wyłączenia.
        /// </summary>
        public IList<IModuleDataBaseVersion2> Modules { get; private set; }
    }

    /// <summary>
    /// Argumenty zdarzeń deinstalacji wyłączonych modułów; procedura obsługi może anulować deinstalację.
    /// </summary>
    public class UninstallingModulesEventArgs : EVRIVIKCancelEventArgs
    {
        public UninstallingModulesEventArgs(IList<string> modules)
        {
            Modules = modules;
        }

        /// <summary>
        /// Kody modułów do deinstalacji.
        /// </summary>
        public IList<string> Modules { get; private set; }
    }

    /// <summary>
    /// Argumenty pytania o naprawę niepoprawnych właściwości bazy danych.
    /// </summary>
    public class FixDatabasePropertiesQuestionEventsArgs : EventArgs
    {
        public FixDatabasePropertiesQuestionEventsArgs(IncorrectDatabasePropertiesException[] propertiesToFix)
        {
            PropertiesToFix = propertiesToFix;
        }

        /// <summary>
        /// Właściwości bazy danych do naprawy.
        /// </summary>
        public IncorrectDatabasePropertiesException[] PropertiesToFix { get; private set; }
    }
}
