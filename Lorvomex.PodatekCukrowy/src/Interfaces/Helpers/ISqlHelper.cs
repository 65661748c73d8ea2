/*
 * Contract for a SQL Server helper that holds a shared connection, connection-string builder,
 * transaction and connect timeout as settable properties. It offers calls that run stored
 * procedures or raw SQL text and return a DataTable, a DataSet, a scalar value or nothing.
 * Connection-level methods report success as a bool. Every query and execute method takes the
 * connection and transaction as arguments, so a caller can pass the shared properties or other
 * instances.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Lorvomex.PodatekCukrowy.Interfaces.Helpers
{
    public interface ISqlHelper
    {
        SqlConnection SqlConnection { get; set; }
        SqlConnectionStringBuilder SqlConnectionBuilder { get; set; }
        SqlTransaction SqlTransaction { get; set; }
        /// <summary>
        /// This timeout belongs to the connection and is separate from the per-call commandTimeout
        /// arguments that several query overloads accept.
        /// </summary>
        int ConnectTimeout { get; set; }

        bool IsConnectionClosed();

        /// <summary>
        /// Builds a connection string from its parts; integratedSecurity and
        /// multipleActiveResultSets are passed as flags alongside the server, database and
        /// credentials.
        /// </summary>
        void CreateConnectionString(bool integratedSecurity, string server, string database, string user, string password, bool multipleActiveResultSets);
        bool OpenSqlConnection(string connectionString);
        /// <summary>
        /// This overload takes no connection string, so it relies on state the helper already
        /// holds, unlike the overload above, which is given one.
        /// </summary>
        bool OpenSqlConnection();
        bool GetConnectionStringAndOpenSqlConnection();
        bool CloseSqlConnection();

        #region DataTable

        /// <summary>
        /// Runs the named stored procedure with the given parameters; the overload with
        /// commandTimeout lets a slow call set its own limit.
        /// </summary>
        DataTable GetDataTable(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams);
        DataTable GetDataTable(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams, int commandTimeout);

        #endregion

        #region DataSet

        /// <summary>
        /// nameTable names the table that holds the results inside the returned DataSet; one
        /// overload runs the procedure with no parameter list.
        /// </summary>
        DataSet GetDataSet(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams, string nameTable);
        DataSet GetDataSet(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams, string nameTable, int commandTimeout);
        DataSet GetDataSet(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, string nameTable);
        /// <summary>
        /// The Command variants take SQL text instead of a procedure name, with an optional command
        /// timeout.
        /// </summary>
        DataSet GetDataSetCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand, string nameTable);
        DataSet GetDataSetCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand, string nameTable, int commantTimeout);
        DataSet GetDataSetQuery(SqlConnection connection, SqlTransaction transaction, string strQuery, string nameTable);

        #endregion

        #region DataTable inny sposob

        DataTable GetDataTableCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand);
        DataTable GetDataTableCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand, int commantTimeout);

        #endregion

        #region Execute

        /// <summary>
        /// Execute methods differ by what they hand back: nothing, an int, a string or a decimal.
        /// Overloads without sqlParams run the procedure with no parameters.
        /// </summary>
        int ExecuteSPQueryInt(SqlConnection connection, SqlTransaction transaction, string sqlCommand);
        int ExecuteSPQueryInt(SqlConnection connection, SqlTransaction transaction, string sqlCommand, int commandTimeout);
        void ExecuteSP(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams);
        int ExecuteSPInsert(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams);
        int ExecuteSPInt(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams);
        string ExecuteSPString(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams);
        decimal ExecuteSPDecimal(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure, List<SqlParameter> sqlParams);

        void ExecuteSP(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure);
        int ExecuteSPInsert(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure);
        string ExecuteSPString(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure);
        decimal ExecuteSPDecimal(SqlConnection connection, SqlTransaction transaction, string nameSqlProcedure);

        /// <summary>
        /// Runs raw SQL text with no result; the second overload adds a command timeout, and
        /// ExecuteCommandString below returns a string instead.
        /// </summary>
        void ExecuteCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand);
        void ExecuteCommand(SqlConnection connection, SqlTransaction transaction, string sqlCommand, int commandTimeout);

        string ExecuteCommandString(SqlConnection connection, SqlTransaction transaction, string sqlCommand);

        #endregion
    }
}
