/*
 * Contract for working with one current database: opening and closing each have a cancellable
 * event taking CancelDatabaseEventArgs and a DatabaseEventArgs event for the completed step. It
 * also checks whether a database can be joined with given connection parameters and accepts module
 * database registrations.
 */
using System;

namespace PrilaDex.Database.Interfaces
{
    public interface IDatabaseManager
    {
        void OpenDatabase(IDatabaseIndicator database);

        void CloseDatabase();

        event EventHandler<CancelDatabaseEventArgs> DatabaseOpening;

        event EventHandler<DatabaseEventArgs> DatabaseOpened;

        event EventHandler<CancelDatabaseEventArgs> DatabaseClosing;

        event EventHandler<DatabaseEventArgs> DatabaseClosed;

        bool IsDatabaseOpened { get; }

        IDatabaseIndicator CurrentDatabase { get; }

        bool DatabaseProcessing { get; }

        void CheckCanJoinDatabase(IDatabaseIndicator database, IDatabaseConnectionParameters connectionParams);

        void RegisterModuleDatabase(ModuleDatabaseRegistration moduleDatabaseRegistration);

        bool CanInstallOrUpgradeModules { get; set; }
    }
}
