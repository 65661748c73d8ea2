using System;
using System.Data.SqlClient;

namespace PrilaDex.Administration.ApplicationLayer
{
    /// <summary>
    /// Administers the databases of one SQL Server through its master database. An empty login
    /// means Windows authentication.
    /// </summary>
    public class DBAdministrator : IDisposable
    {
        readonly SqlConnection _connection;

        public DBAdministrator(string serverName, string login, string password)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = serverName,
                InitialCatalog = "master",
            };

            if (string.IsNullOrEmpty(login))
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = login;
                builder.Password = password;
            }

            _connection = new SqlConnection(builder.ConnectionString);
        }

        /// <summary>
        /// Backs up dbName into filePathWithName, a path as the server sees it. A bare file name is
        /// written by the server into its default backup folder, and that folder is returned;
        /// for a file name with a folder, or when the server does not tell its folder, the result
        /// is an empty string. Errors are thrown.
        /// </summary>
        public string BackupDbReturnPath(string dbName, string filePathWithName)
        {
            OpenConnection();

            using (var command = new SqlCommand("BACKUP DATABASE @dbName TO DISK = @filePath", _connection))
            {
                command.CommandTimeout = 0;
                command.Parameters.AddWithValue("@dbName", dbName);
                command.Parameters.AddWithValue("@filePath", filePathWithName);
                command.ExecuteNonQuery();
            }

            if (filePathWithName.IndexOf('\\') >= 0 || filePathWithName.IndexOf('/') >= 0)
                return string.Empty;

            return GetDefaultBackupFolder() ?? string.Empty;
        }

        string GetDefaultBackupFolder()
        {
            const string sql =
                "DECLARE @dir nvarchar(4000); " +
                "EXEC master.dbo.xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\\Microsoft\\MSSQLServer\\MSSQLServer', N'BackupDirectory', @dir OUTPUT; " +
                "SELECT @dir;";

            using (var command = new SqlCommand(sql, _connection))
            {
                var folder = command.ExecuteScalar() as string;
                return string.IsNullOrEmpty(folder) ? null : folder.TrimEnd('\\');
            }
        }

        void OpenConnection()
        {
            if (_connection.State != System.Data.ConnectionState.Open)
                _connection.Open();
        }

        public void Dispose()
        {
            _connection.Dispose();
        }
    }
}
