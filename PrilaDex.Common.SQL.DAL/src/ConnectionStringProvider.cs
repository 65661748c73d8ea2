/*
 * Exposes the static connection strings of ConnectionStringSupplier through the
 * IConnectionStringProvider interface, as an instance that callers can be handed.
 */
using PrilaDex.Database.Interfaces;

namespace PrilaDex.Common.SQL.DAL
{
    public class ConnectionStringProvider: IConnectionStringProvider
    {
        public string AdministrationConnectionString
        {
            get { return ConnectionStringSupplier.SAConnectionString; }
        }

        public string ConnectionString
        {
            get { return ConnectionStringSupplier.ConnectionString; }
        }
    }
}
