/*
 * Keeps one shared SqlConnection together with the connection-string builder it came from, and
 * runs stored procedures and text commands on whatever connection and transaction the caller
 * passes. CreateConnectionString fills the builder, then OpenSqlConnection() opens or reuses the
 * held connection; the string overload and GetConnectionStringAndOpenSqlConnection supply a string
 * directly instead. Connection failures are caught, shown through IMessageHelper and turned into
 * false, while the query methods let SqlException and conversion errors reach the caller. Each
 * query method creates and disposes its own command or adapter and takes its command timeout from
 * ConnectTimeout, queryTimeout or an explicit argument.
 */
using Lorvomex.PodatekCukrowy.Interfaces.Helpers;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using PrilaDex.Database.Interfaces;

using Lorvomex.Common.Defs;


namespace Lorvomex.PodatekCukrowy.Helpers
{


    public class SqlHelper : ISqlHelper
    {
        /// <summary>
        /// Used twice: copied into the builder's connect timeout by CreateConnectionString, and
        /// used as the CommandTimeout of most query methods; ADO.NET reads both in seconds.
        /// Changing it after CreateConnectionString affects only later commands, not the string
        /// already built.
        /// </summary>
        public int ConnectTimeout { get; set; } = 200;
        private readonly IMessageHelper messageHelper;

        public SqlHelper(IMessageHelper messagesHelper)
        {
            this.messageHelper = messagesHelper;
        }

        /// <summary>
        /// Command timeout in seconds for the four-argument GetDataTable and for
        /// ExecuteCommandString; every other method without a timeout argument uses ConnectTimeout
        /// (200 by default) instead.
        /// </summary>
        private int queryTimeout = 60000;

        /// <summary>
        /// The held connection: CloseSqlConnection sets it to null, and the open methods replace it
        /// when its string no longer matches the builder's.
        /// </summary>
        public SqlConnection SqlConnection {get;set;}

        public SqlConnectionStringBuilder SqlConnectionBuilder { get; set; }

        public SqlTransaction SqlTransaction { get; set; }

        /// <summary>
        /// A missing connection counts as closed, so callers can test this before
        /// OpenSqlConnection; the Open, Connecting, Executing and Fetching states all return false.
        /// </summary>
        public bool IsConnectionClosed()
        {
            if (this.SqlConnection == null) return true;

            if (this.SqlConnection.State == ConnectionState.Closed || this.SqlConnection.State == ConnectionState.Broken)
                return true;

            return false;
        }

        /// <summary>
        /// Always starts from a new builder rather than editing the old one, so a user and password
        /// from an earlier call never carry over. It only builds the string; nothing is opened
        /// until OpenSqlConnection() runs.
        /// </summary>
        public void CreateConnectionString(bool integratedSecurity, string server, string database, string user, string password, bool multipleActiveResultSets)
        {
            this.SqlConnectionBuilder = new SqlConnectionStringBuilder();
            this.SqlConnectionBuilder.Clear();

            this.SqlConnectionBuilder.ConnectTimeout = this.ConnectTimeout;
            this.SqlConnectionBuilder.DataSource = server;
            this.SqlConnectionBuilder.InitialCatalog = database;
            this.SqlConnectionBuilder.IntegratedSecurity = integratedSecurity;

            this.SqlConnectionBuilder.MultipleActiveResultSets = multipleActiveResultSets;

            // With integrated security the user and password arguments are never read, so they may
            // be null in that case.
            if (integratedSecurity == false)
            {
                this.SqlConnectionBuilder.Password = password;
                this.SqlConnectionBuilder.UserID = user;
            }

            this.SqlConnectionBuilder.AsynchronousProcessing = true;
            this.SqlConnectionBuilder.ApplicationName = "Instalator Smart BI - podatek cukrowy";

            // Requests an encrypted channel and accepts the server's certificate without
            // validating it against a trusted root.
            this.SqlConnectionBuilder.Encrypt = true;
            this.SqlConnectionBuilder.TrustServerCertificate = true;
        }

        /// <summary>
        /// Opens from an explicit string and returns whether that worked. With a builder present, a
        /// held connection whose string equals the builder's is reused. Otherwise it is closed and
        /// rebuilt from the argument.
        /// </summary>
        public bool OpenSqlConnection(string connectionString)
        {
            try
            {
                if (this.SqlConnectionBuilder != null)
                {
                    if (this.SqlConnection == null)
                        this.SqlConnection = new SqlConnection(connectionString);

                    // The comparison uses the builder's string, not connectionString. If the held
                    // connection was built from the builder's string, it is reused even when a
                    // different argument is passed. If the argument differs from the builder, the
                    // connection is rebuilt on every call.
                    if (this.SqlConnectionBuilder.ConnectionString != this.SqlConnection.ConnectionString)
                    {
                        this.CloseSqlConnection();
                        this.SqlConnection = new SqlConnection(connectionString);
                    }

                    // Only a Closed or Broken connection is opened; an already open one is
                    // returned as is.
                    if (this.SqlConnection.State == ConnectionState.Closed || this.SqlConnection.State == ConnectionState.Broken)
                        this.SqlConnection.Open();
                }
                else
                {
                    // With no builder yet, the argument becomes the builder's string, so
                    // OpenSqlConnection() and the match check above can use it on later calls.
                    this.SqlConnectionBuilder = new SqlConnectionStringBuilder();
                    this.SqlConnectionBuilder.Clear();
                    this.SqlConnectionBuilder.ConnectionString = connectionString;

                    this.SqlConnection = new SqlConnection(connectionString);
                    this.SqlConnection.Open();
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a malformed string or an unreachable server, ends in a
                // message box and a false return, so callers must check the result.
                messageHelper.ShowMessage("Nie można nawiązać połączenia z bazą danych.", ex);
            }

            return false;
        }

        /// <summary>
        /// Needs a builder from CreateConnectionString or from an earlier call of the string
        /// overload. Without one it returns false and shows nothing. Otherwise it follows the same
        /// reuse-or-rebuild rule, always with the builder's string.
        /// </summary>
        public bool OpenSqlConnection()
        {
            try
            {

                if (this.SqlConnectionBuilder != null)
                {
                    if (this.SqlConnection == null)
                        this.SqlConnection = new SqlConnection(this.SqlConnectionBuilder.ConnectionString);

                    if (this.SqlConnectionBuilder.ConnectionString != this.SqlConnection.ConnectionString)
                    {
                        this.CloseSqlConnection();
                        this.SqlConnection = new SqlConnection(this.SqlConnectionBuilder.ConnectionString);
                    }

                    if (this.SqlConnection.State == ConnectionState.Closed || this.SqlConnection.State == ConnectionState.Broken)
                        this.SqlConnection.Open();
                }
                else
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                messageHelper.ShowMessage("Nie można nawiązać połączenia z bazą danych.", ex);
            }

            return false;
        }

        /// <summary>
        /// Opens the administration connection string taken from the IConnectionStringProvider
        /// registered with FServiceLocator. It returns false, without any message, when the locator
        /// is not set or the provider cannot be resolved; OpenSqlConnection reports open failures
        /// itself.
        /// </summary>
        public bool GetConnectionStringAndOpenSqlConnection()
        {
            bool result = false;
            if (FServiceLocator.IsSet)
            {
                IConnectionStringProvider connectionStringProvider = FServiceLocator.GetServiceLocator().Resolve(typeof(IConnectionStringProvider)) as IConnectionStringProvider;
                if (connectionStringProvider == null)
                    return false;

                result = this.OpenSqlConnection(connectionStringProvider.AdministrationConnectionString);
            }
            return result;
        }

        /// <summary>
        /// Closes the connection only when it is neither Closed nor Broken, then disposes it and
        /// clears the reference, so the next open builds a new SqlConnection. Returns true also
        /// when there was nothing to close; on failure it shows the generic error and returns
        /// false.
        /// </summary>
        public bool CloseSqlConnection()
        {
            try
            {
                if (this.SqlConnection != null)
                {
                    if (this.SqlConnection.State != ConnectionState.Closed && this.SqlConnection.State != ConnectionState.Broken)
                        this.SqlConnection.Close();

                    this.SqlConnection.Dispose();
                    this.SqlConnection = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                messageHelper.ShowMessage(ex);
            }

            return false;
        }

        /// <summary>
        /// Runs a stored procedure with queryTimeout as the command timeout and returns its first
        /// result set in a new DataTable.
        /// </summary>
        public DataTable GetDataTable(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure,
            List<SqlParameter> sqlParams)
        {
            return GetDataTable(connection, transaction, nameSqlProcedure, sqlParams, queryTimeout);

        }
        /// <summary>
        /// The connection may be closed: SqlDataAdapter.Fill opens it for the call and closes it
        /// again, while an open connection is left open. A transaction, if given, must belong to
        /// this connection.
        /// </summary>
        public DataTable GetDataTable(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, 
                                      List<SqlParameter> sqlParams, int commandTimeout)
        {
            DataTable dt = null;
            using (SqlDataAdapter da = new SqlDataAdapter(nameSqlProcedure, connection))
            {
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.SelectCommand.CommandTimeout = commandTimeout;

                da.SelectCommand.Transaction = transaction;

                // A null list means the procedure takes no parameters. The caller's own
                // SqlParameter objects are added, so output and return values can be read from
                // them after Fill.
                if (sqlParams != null)
                {
                    foreach (SqlParameter sqlParam in sqlParams)
                    {
                        da.SelectCommand.Parameters.Add(sqlParam);
                    }
                }

                dt = new DataTable();
                da.Fill(dt);
            }

            return dt;
        }

        /// <summary>
        /// Unlike the four-argument GetDataTable, this form uses ConnectTimeout rather than
        /// queryTimeout as the command timeout.
        /// </summary>
        public DataSet GetDataSet(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams, string nameTable)
        {
            return GetDataSet(connection, transaction, nameSqlProcedure, sqlParams, nameTable, ConnectTimeout);
        }
        /// <summary>
        /// Fill names the first result table nameTable and appends a number for each further result
        /// set. For example, with nameTable "Dane" and a procedure returning three sets, the tables
        /// are Dane, Dane1 and Dane2.
        /// </summary>
        public DataSet GetDataSet(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams, string nameTable, int commandTimeout)
        {
            DataSet ds = null;
            using (SqlDataAdapter da = new SqlDataAdapter(nameSqlProcedure, connection))
            {
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.SelectCommand.CommandTimeout = commandTimeout;

                da.SelectCommand.Transaction = transaction;

                if (sqlParams != null)
                {
                    foreach (SqlParameter sqlParam in sqlParams)
                    {
                        da.SelectCommand.Parameters.Add(sqlParam);
                    }
                }

                ds = new DataSet();
                da.Fill(ds, nameTable);
            }

            return ds;
        }

        /// <summary>
        /// Same as the five-argument GetDataSet with no parameters, using ConnectTimeout.
        /// </summary>
        public DataSet GetDataSet(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, string nameTable)
        {
            DataSet dataSet = null;

            using (SqlDataAdapter da = new SqlDataAdapter(nameSqlProcedure, connection))
            {
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                da.SelectCommand.Transaction = transaction;
                da.SelectCommand.CommandTimeout = ConnectTimeout;

                dataSet = new DataSet();
                da.Fill(dataSet, nameTable);
            }

            return dataSet;
        }

        /// <summary>
        /// Runs sqlCommand as T-SQL text rather than as a procedure name; no parameters can be
        /// passed, so the text must be complete on its own.
        /// </summary>
        public DataSet GetDataSetCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand, string nameTable)
        {
            return GetDataSetCommand(connection, transaction, sqlCommand, nameTable, ConnectTimeout);
        }

        public DataSet GetDataSetCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand, string nameTable, int commantTimeout)
        {
            DataSet dataSet = null;

            using (SqlDataAdapter da = new SqlDataAdapter(sqlCommand, connection))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.Transaction = transaction;
                da.SelectCommand.CommandTimeout = commantTimeout;

                dataSet = new DataSet();
                da.Fill(dataSet, nameTable);
            }

            return dataSet;
        }

        /// <summary>
        /// Has the same effect as the four-argument GetDataSetCommand: a text command,
        /// ConnectTimeout, and results stored under nameTable.
        /// </summary>
        public DataSet GetDataSetQuery(SqlConnection connection, SqlTransaction transaction, string strQuery, string nameTable)
        {
            DataSet dataSet = null;

            using (SqlDataAdapter da = new SqlDataAdapter(strQuery, connection))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.Transaction = transaction;
                da.SelectCommand.CommandTimeout = ConnectTimeout;

                dataSet = new DataSet();
                da.Fill(dataSet, nameTable);
            }

            return dataSet;
        }

        /// <summary>
        /// Loads only the first result set of a text command into a DataTable, with ConnectTimeout
        /// unless the overload with a timeout argument is used.
        /// </summary>
        public DataTable GetDataTableCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand)
        {
            return GetDataTableCommand(connection, transaction, sqlCommand, ConnectTimeout);
        }

        public DataTable GetDataTableCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand, int commantTimeout)
        {
            DataTable dataTable = null;

            using (SqlDataAdapter da = new SqlDataAdapter(sqlCommand, connection))
            {
                da.SelectCommand.CommandType = CommandType.Text;
                da.SelectCommand.Transaction = transaction;
                da.SelectCommand.CommandTimeout = commantTimeout;

                dataTable = new DataTable();
                da.Fill(dataTable);
            }

            return dataTable;
        }

        /// <summary>
        /// Runs sqlCommand as text, not as a stored procedure. The first column of the first row is
        /// converted to int. No rows gives 0, a database NULL throws InvalidCastException, and a
        /// decimal 2.5 becomes 2 because Convert rounds half to even.
        /// </summary>
        public int ExecuteSPQueryInt(SqlConnection connection, SqlTransaction transaction, string sqlCommand)
        {
            int result = 0;
            using (SqlCommand sqlCom = new SqlCommand(sqlCommand, connection))
            {
                sqlCom.CommandType = CommandType.Text;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = ConnectTimeout;

                result = Convert.ToInt32(sqlCom.ExecuteScalar());
            }

            return result;
        }

        public int ExecuteSPQueryInt(SqlConnection connection, SqlTransaction transaction, string sqlCommand, int commandTimeout)
        {
            int result = 0;
            using (SqlCommand sqlCom = new SqlCommand(sqlCommand, connection))
            {
                sqlCom.CommandType = CommandType.Text;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = commandTimeout;

                result = Convert.ToInt32(sqlCom.ExecuteScalar());
            }

            return result;
        }

        /// <summary>
        /// Unlike the adapter-based methods, SqlCommand does not open the connection itself, so it
        /// must already be open (for example through OpenSqlConnection) or ExecuteNonQuery throws.
        /// The affected row count is discarded.
        /// </summary>
        public void ExecuteSP(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure,
                              List<SqlParameter> sqlParams)
        {
            using (SqlCommand sqlCom = new SqlCommand(nameSqlProcedure, connection))
            {
                sqlCom.CommandType = CommandType.StoredProcedure;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = ConnectTimeout;

                if (sqlParams != null)
                {
                    foreach (SqlParameter oSqlParam in sqlParams)
                    {
                        sqlCom.Parameters.Add(oSqlParam);
                    }
                }

                sqlCom.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the scalar result as int with the same rules as ExecuteSPQueryInt: 0 when there
        /// is no row, an exception on NULL or on a value beyond the int range.
        /// </summary>
        public int ExecuteSPInsert(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure,
                                          List<SqlParameter> sqlParams)
        {
            int result = 0;
            using (SqlCommand sqlCom = new SqlCommand(nameSqlProcedure, connection))
            {
                sqlCom.CommandType = CommandType.StoredProcedure;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = ConnectTimeout;

                if (sqlParams != null)
                {
                    foreach (SqlParameter oSqlParam in sqlParams)
                    {
                        sqlCom.Parameters.Add(oSqlParam);
                    }
                }

                result = Convert.ToInt32(sqlCom.ExecuteScalar());
            }

            return result;

        }

        /// <summary>
        /// Behaves exactly like the parameterized ExecuteSPInsert.
        /// </summary>
        public int ExecuteSPInt(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams)
        {
            int result = 0;

            using (SqlCommand sqlCom = new SqlCommand(nameSqlProcedure, connection))
            {
                sqlCom.CommandType = CommandType.StoredProcedure;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = ConnectTimeout;

                if (sqlParams != null)
                {
                    foreach (SqlParameter oSqlParam in sqlParams)
                    {
                        sqlCom.Parameters.Add(oSqlParam);
                    }
                }

                result = Convert.ToInt32(sqlCom.ExecuteScalar());
            }

            return result;
        }

        /// <summary>
        /// Convert.ToString turns both a missing row and a database NULL into an empty string, so
        /// these two cases cannot be told apart from a returned empty value.
        /// </summary>
        public string ExecuteSPString(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, 
                                      List<SqlParameter> sqlParams)
        {
            string result;
            using (SqlCommand sqlCom = new SqlCommand(nameSqlProcedure, connection))
            {
                sqlCom.CommandType = CommandType.StoredProcedure;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = ConnectTimeout;

                if (sqlParams != null)
                {
                    foreach (SqlParameter oSqlParam in sqlParams)
                    {
                        sqlCom.Parameters.Add(oSqlParam);
                    }
                }

                result = Convert.ToString(sqlCom.ExecuteScalar());
            }

            return result;
        }

        /// <summary>
        /// A missing row gives 0m; a database NULL throws InvalidCastException.
        /// </summary>
        public decimal ExecuteSPDecimal(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, 
                                        List<SqlParameter> sqlParams)
        {
            decimal result;

            using (SqlCommand sqlCom = new SqlCommand(nameSqlProcedure, connection))
            {
                sqlCom.CommandType = CommandType.StoredProcedure;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = ConnectTimeout;

                if (sqlParams != null)
                {
                    foreach (SqlParameter oSqlParam in sqlParams)
                    {
                        sqlCom.Parameters.Add(oSqlParam);
                    }
                }

                result = Convert.ToDecimal(sqlCom.ExecuteScalar());
            }

            return result;
        }

        /// <summary>
        /// The parameterless overloads below mirror the ones above, with ConnectTimeout and the
        /// same conversion rules.
        /// </summary>
        public void ExecuteSP(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure)
        {
            using (SqlCommand sqlCom = new SqlCommand(nameSqlProcedure, connection))
            {
                sqlCom.CommandType = CommandType.StoredProcedure;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = ConnectTimeout;
                
                sqlCom.ExecuteNonQuery();
            }
        }

        public int ExecuteSPInsert(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure)
        {
            int result = 0;
            using (SqlCommand sqlCom = new SqlCommand(nameSqlProcedure, connection))
            {
                sqlCom.CommandType = CommandType.StoredProcedure;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = ConnectTimeout;
                result = Convert.ToInt32(sqlCom.ExecuteScalar());
            }

            return result;

        }

        public string ExecuteSPString(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure)
        {
            string result;

            using (SqlCommand sqlCom = new SqlCommand(nameSqlProcedure, connection))
            {
                sqlCom.CommandType = CommandType.StoredProcedure;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = ConnectTimeout;

                result = Convert.ToString(sqlCom.ExecuteScalar());
            }

            return result;
        }

        public decimal ExecuteSPDecimal(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure)
        {
            decimal result;
            using (SqlCommand sqlCom = new SqlCommand(nameSqlProcedure, connection))
            {
                sqlCom.CommandType = CommandType.StoredProcedure;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = ConnectTimeout;

                result = Convert.ToDecimal(sqlCom.ExecuteScalar());
            }

            return result;
        }

        /// <summary>
        /// A text command run only for its effects, with ConnectTimeout; the row count is
        /// discarded.
        /// </summary>
        public void ExecuteCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand)
        {
            using (SqlCommand sqlCom = new SqlCommand(sqlCommand, connection))
            {
                sqlCom.CommandType = CommandType.Text;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = ConnectTimeout;

                sqlCom.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same as the previous overload, but with a caller-chosen timeout in seconds; 0 means wait
        /// without limit.
        /// </summary>
        public void ExecuteCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand, int commandTimeout)
        {
            using (SqlCommand sqlCom = new SqlCommand(sqlCommand, connection))
            {
                sqlCom.CommandType = CommandType.Text;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = commandTimeout;

                sqlCom.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Uses queryTimeout (60000 seconds), whereas the other text commands without an argument
        /// use ConnectTimeout (200 by default); a missing row or a NULL yields an empty string.
        /// </summary>
        public string ExecuteCommandString(SqlConnection connection, SqlTransaction transaction, string sqlCommand)
        {
            string result;

            using (SqlCommand sqlCom = new SqlCommand(sqlCommand, connection))
            {
                sqlCom.CommandType = CommandType.Text;
                sqlCom.Transaction = transaction;
                sqlCom.CommandTimeout = queryTimeout;

                result = Convert.ToString(sqlCom.ExecuteScalar());
            }

            return result;
        }
    }
}
