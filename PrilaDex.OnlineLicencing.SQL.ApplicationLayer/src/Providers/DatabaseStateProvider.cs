namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Providers
{
    using System;
    using PrilaDex.Database.Interfaces;
    using PrilaDex.OnlineLicencing.Interfaces.Providers;

    /// <summary>
    /// DatabaseStateProvider.
    /// </summary>
    public class DatabaseStateProvider : IDatabaseStateProvider
    {
        private readonly IDatabaseManager databaseManager;

        /// <summary>
        /// Occurs kiedy baza danych została zamnięta.
        /// </summary>
        public event EventHandler DatabaseClosed;

        /// <summary>
        /// Occurs when kiedy baza danych została otwarta.
        /// </summary>
        public event EventHandler DatabaseOpened;

        /// <summary>
        /// Gets a value indicating whether informuje czy jest otwarta baza.
        /// </summary>
        public bool IsDatabaseOpened
        {
            get
            {
                // A database counts as open whenever the manager has a current database,
                // independent of the manager's own open flag.
                return this.databaseManager.CurrentDatabase != null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether informuje czy jest aktywne przetwarzanie bazy danych.
        /// </summary>
        public bool DatabaseProcessing
        {
            get { return this.databaseManager.DatabaseProcessing; }
        }

        /// <summary>
        ///  Inicjalizuje nową instancję klasy <see cref="DatabaseStateProvider" />.
        /// </summary>
        /// <param name="databaseManager">Manager bazy danych</param>
        public DatabaseStateProvider(IDatabaseManager databaseManager)
        {
            this.databaseManager = databaseManager;
            // The manager's events are re-raised as plain EventArgs with a null sender, so
            // subscribers cannot tell which database changed.
            this.databaseManager.DatabaseClosed += this.DatabaseManagerDatabaseClosed;
            this.databaseManager.DatabaseOpened += this.DatabaseManagerDatabaseOpened;
        }

        /// <summary>
        /// Metoda wywoływana zdarzeniem kiedy zostanie zamknięta baza.
        /// </summary>
        /// <param name="sender">Klasa wywołujaca zdarzenie</param>
        /// <param name="e">Argumenty</param>
        private void DatabaseManagerDatabaseClosed(object sender, DatabaseEventArgs e)
        {
            if (this.DatabaseClosed != null)
            {
                this.DatabaseClosed(null, new EventArgs());
            }
        }

        /// <summary>
        /// Metoda wywoływana zdarzeniem kiedy zostanie otwarta baza.
        /// </summary>
        /// <param name="sender">Klasa wywołujaca zdarzenie</param>
        /// <param name="e">Argumenty</param>
        private void DatabaseManagerDatabaseOpened(object sender, DatabaseEventArgs e)
        {
            if (this.DatabaseOpened != null)
            {
                this.DatabaseOpened(null, new EventArgs());
            }
        }
    }
}
