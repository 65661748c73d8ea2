/*
 * Adapts the database layer's connection string provider to the licensing interface. Both
 * properties read straight through to the wrapped provider on every access, so nothing is cached
 * here and any change in the wrapped provider shows at once.
 */
namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Providers
{
    using PrilaDex.OnlineLicencing.Interfaces.Providers;

    /// <summary>
    /// ConnectionStringProvider
    /// </summary>
    public class ConnectionStringProvider : IConnectionStringProvider
    {
        /// <summary>
        /// The wrapped provider is set once by the constructor. A null argument is not checked
        /// there and would only surface when a property is read.
        /// </summary>
        private PrilaDex.Database.Interfaces.IConnectionStringProvider connectionStringProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionStringProvider" /> class.
        /// </summary>
        /// <param name="connectionStringProvider">Provider connection string</param>
        public ConnectionStringProvider(PrilaDex.Database.Interfaces.IConnectionStringProvider connectionStringProvider)
        {
            this.connectionStringProvider = connectionStringProvider;
        }

        /// <summary>
        /// AdministrationConnectionString
        /// </summary>
        public string AdministrationConnectionString
        {
            get
            {
                return this.connectionStringProvider.AdministrationConnectionString;
            }
        }

        /// <summary>
        /// ConnectionString
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return this.connectionStringProvider.ConnectionString;
            }
        }
    }
}
