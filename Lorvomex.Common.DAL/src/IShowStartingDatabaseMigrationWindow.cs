namespace Lorvomex.Common.DAL {
    
    /// <summary>
    /// Możliwość niezależnego wyświetlenia okna z informacjami o aktualizacji bazy.
    /// </summary>
    public interface IShowStartingDatabaseMigrationWindow {
        /// <summary>
        /// Shows the migration window on its own, without the rest of the upgrade flow.
        /// </summary>
        void ShowWindow(StartingDatabaseMigrationEventArgs args);
    }
}
