using System;
using System.Data.SqlClient;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Interfaces;
using Lorvomex.Common.DAL;

namespace PrilaDex.Administration.ApplicationLayer
{
    /// <summary>
    /// Administers the databases of one SQL Server through its master database. An empty login
    /// means Windows authentication. As ISQLServerDbBackupRestoreTool it is built with empty values and
    /// gets its server through SetConnectionData.
    /// </summary>
    public class DBAdministrator : IDisposable, ISQLServerDbBackupRestoreTool
    {
        SqlConnection _connection;

        public DBAdministrator(string serverName, string login, string password)
        {
            _connection = CreateConnection(serverName, login, password, string.IsNullOrEmpty(login));
        }

        static SqlConnection CreateConnection(string serverName, string login, string password, bool windowsAuthentication)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = serverName,
                InitialCatalog = "master",
            };

            if (windowsAuthentication)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = login;
                builder.Password = password;
            }

            return new SqlConnection(builder.ConnectionString);
        }

        /// <summary>
        /// Points the administrator at another server; the connection made so far is closed.
        /// </summary>
        public void SetConnectionData(string serverName, string login, string password, bool windowsAuthentication)
        {
            _connection.Dispose();
            _connection = CreateConnection(serverName, login, password, windowsAuthentication);
        }

        /// <summary>
        /// Backs up dbName into fileName (a path as the server sees it); false when the server
        /// refuses the backup.
        /// </summary>
        public bool BackupDB(string dbName, string fileName)
        {
            try
            {
                BackupDbReturnPath(dbName, fileName);
                return true;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Restores databaseName from the backup in fileName. A database of that name that exists
        /// already is left alone (the result holds the error) unless overWriteDatabase is true.
        /// </summary>
        public CResult RestoreDatabase(string fileName, string databaseName, bool overWriteDatabase = false)
        {
            CResult result = new CResult("DBAdministrator.RestoreDatabase");
            try
            {
                OpenConnection();

                if (!overWriteDatabase)
                {
                    using (var command = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @dbName", _connection))
                    {
                        command.Parameters.AddWithValue("@dbName", databaseName);
                        if ((int)command.ExecuteScalar() > 0)
                        {
                            result.Add(new InvalidOperationException(string.Format("Baza danych '{0}' już istnieje.", databaseName)));
                            return result;
                        }
                    }
                }

                string sql = "RESTORE DATABASE @dbName FROM DISK = @filePath" + (overWriteDatabase ? " WITH REPLACE" : string.Empty);
                using (var command = new SqlCommand(sql, _connection))
                {
                    command.CommandTimeout = 0;
                    command.Parameters.AddWithValue("@dbName", databaseName);
                    command.Parameters.AddWithValue("@filePath", fileName);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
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

        /// <summary>
        /// The main DAL plugin's (MS SQL Server) parameters for the database on the server: the administrator's
        /// login (integrated or SQL login and password), the user's login, and whether a missing database is
        /// created. Null when the main plugin's parameters cannot be read.
        /// </summary>
        public static DALPluginParameterHolderList SetMSSQLServerDALPluginParameters(string serverName, string databaseName, bool createMissingDatabase,
                                                                                     bool adminIntegrated, string adminName, string adminPassword,
                                                                                     bool userIntegrated, string userName, string userPassword)
        {
            IDALPluginRegistrationInfo registrationInfo;
            DALPluginParameterHolderList parameters;
            if (!FDALPlugin.GetMainPluginRegistrationInfo(out registrationInfo).Success || registrationInfo == null)
                return null;
            if (!FDALPlugin.GetCurrentParameters(registrationInfo.RuntimeRegUId, out parameters).Success || parameters == null)
                return null;

            parameters["SQLServer"].Value = serverName;
            parameters["Database"].Value = databaseName;
            parameters["CreateMisingDB"].Value = createMissingDatabase;
            parameters["SAIntegrated"].Value = adminIntegrated;
            parameters["SAUser"].Value = adminName;
            parameters["SAPwd"].Value = adminPassword;
            parameters["Integrated"].Value = userIntegrated;
            parameters["UserName"].Value = userName;
            parameters["Password"].Value = userPassword;
            return parameters;
        }
    }
}
