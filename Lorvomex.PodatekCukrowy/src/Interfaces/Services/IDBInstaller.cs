/*
 * Contract for reading a database's version and upgrading it from that version, reporting success
 * as a bool.
 */
using Lorvomex.PodatekCukrowy.Helpers;
using System.Data.SqlClient;

namespace Lorvomex.PodatekCukrowy.Interfaces.Services
{
    public interface IDBInstaller
    {
        enumDBVersion GetDBVerison(SqlConnection connection);
        bool UpgradeDB(SqlConnection connection, enumDBVersion currentDBVersion);
    }
}
