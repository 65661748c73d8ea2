using PrilaDex.Database.Interfaces;

namespace PrilaDex.Database.ApplicationLayer
{
    /// <summary>
    /// Plain indicator of a database: unique name, database name and location (server).
    /// </summary>
    public class DatabaseIndicator : IDatabaseIndicator
    {
        public DatabaseIndicator(string uniqueName, string databaseName, string location)
        {
            UniqueName = uniqueName;
            DatabaseName = databaseName;
            Location = location;
        }

        public string UniqueName { get; set; }

        public string DatabaseName { get; set; }

        public string Location { get; set; }
    }
}
