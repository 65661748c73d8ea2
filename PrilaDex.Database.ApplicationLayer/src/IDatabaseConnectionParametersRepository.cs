using PrilaDex.Database.Interfaces;

namespace PrilaDex.Database.ApplicationLayer
{
    /// <summary>
    /// Connection parameters of a joined company database.
    /// </summary>
    public interface IDatabaseConnectionParametersRepository
    {
        /// <summary>
        /// Null when no parameters are known for the database.
        /// </summary>
        IDatabaseConnectionParameters GetDatabaseConnectionParameters(IDatabaseIndicator databaseIndicator);

        void SetDatabaseConnectionParameters(IDatabaseConnectionParameters databaseParams);

        void SaveDatabaseConnectionParameters(IDatabaseConnectionParameters databaseParams);
    }
}
