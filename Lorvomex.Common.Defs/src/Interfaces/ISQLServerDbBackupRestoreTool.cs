/*
 * Declares a database tool: connection data is set through one call, backup reports a bool, and
 * restore reports a CResult.
 */
namespace Lorvomex.Common.Defs.Interfaces
{
    public interface ISQLServerDbBackupRestoreTool
    {
        void SetConnectionData(string serverName, string login, string password, bool windowsAuthentication);
        bool BackupDB(string dbName, string fileName);
        CResult RestoreDatabase(string fileName, string databaseName, bool overWriteDatabase = false);
    }
}
