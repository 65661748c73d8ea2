/*
 * Runs SQL text and stored procedures on a caller-supplied SqlConnection, filling a caller-chosen
 * DataTable type or returning a scalar or affected-row count, with each command's timeout taken
 * from TimeoutScope.defaultTimeout. A separate connection can be opened from the parameters of the
 * one registered default DAL plugin. The same plugin kind also supplies the @ContextInfo value
 * through a reserved command. Wiring failures raise DALWireException. A monitor class registers
 * its active-connection check as the system-state verification delegate the first time it is used.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.DAL.Validation;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Versions;
namespace Lorvomex.Common.DALWires
{
  public static class FDALWires
  {
    /// <summary>
    /// Returns the first parameter whose attribute name matches paramName exactly, as
    /// Value.ToString(), or missingValue when no entry matches.
    /// </summary>
    private static string _ScrapParameter(
      DALPluginParameterHolderList list,
      string paramName,
      string missingValue)
    {
      foreach (DALPluginParameterHolder pluginParameterHolder in list)
      {
        if (pluginParameterHolder.ParameterAttribute.Name == paramName)
          return pluginParameterHolder.Value.ToString();
      }
      return missingValue;
    }

    /// <summary>
    /// Differs from _ExecQuery only in using MissingSchemaAction.AddWithKey, so Fill also brings
    /// primary-key information from the source into the table.
    /// </summary>
    public static DataTable _ExecQueryAddWithKey<T>(
      SqlConnection sqlConn,
      string cmd,
      params object[] p)
      where T : DataTable, new()
    {
      SqlCommand selectCommand = new SqlCommand(EVRIVIKUtility.FormatString(cmd, p), sqlConn);
      // The cast truncates fractional seconds, so a 30.9 s default becomes 30.
      selectCommand.CommandTimeout = (int) TimeoutScope.defaultTimeout.TotalSeconds;
      SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(selectCommand);
      sqlDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
      T dataTable = new T();
      sqlDataAdapter.Fill(dataTable);
      return dataTable;
    }

    public static DataTable _ExecQuery<T>(
      SqlConnection sqlConn,
      string cmd,
      params object[] p)
      where T : DataTable, new()
    {
      SqlCommand selectCommand = new SqlCommand(EVRIVIKUtility.FormatString(cmd, p), sqlConn);
      selectCommand.CommandTimeout = (int) TimeoutScope.defaultTimeout.TotalSeconds;
      SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(selectCommand);
      T dataTable = new T();
      sqlDataAdapter.Fill(dataTable);
      return dataTable;
    }

    /// <summary>
    /// The arguments are attached as command parameters rather than formatted into the text, and
    /// proc is sent as a procedure name because CommandType is StoredProcedure.
    /// </summary>
    private static T _ExecSP<T>(
      SqlConnection sqlcon,
      string proc,
      params DbParameter[] procArgs)
      where T : DataTable, new()
    {
      SqlCommand selectCommand = new SqlCommand(proc, sqlcon);
      selectCommand.CommandTimeout = (int) TimeoutScope.defaultTimeout.TotalSeconds;
      selectCommand.CommandType = CommandType.StoredProcedure;
      selectCommand.Parameters.AddRange(procArgs);
      SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(selectCommand);
      T dataTable = new T();
      sqlDataAdapter.Fill(dataTable);
      return dataTable;
    }

    public static T _ExecScalar<T>(SqlConnection sqlConn, string cmd, params object[] p)
    {
      SqlCommand sqlCommand = new SqlCommand(EVRIVIKUtility.FormatString(cmd, p), sqlConn);
      sqlCommand.CommandTimeout = (int) TimeoutScope.defaultTimeout.TotalSeconds;
      object obj = sqlCommand.ExecuteScalar();
      // Convert.ChangeType turns the raw scalar into T, so for example an int count can be read as
      // long.
      return (T) Convert.ChangeType(obj, typeof (T));
    }

    public static int _ExecNonQuery(SqlConnection sqlConn, string cmd, params object[] p)
    {
      SqlCommand sqlCommand = new SqlCommand(EVRIVIKUtility.FormatString(cmd, p), sqlConn);
      sqlCommand.CommandTimeout = (int) TimeoutScope.defaultTimeout.TotalSeconds;
      return sqlCommand.ExecuteNonQuery();
    }

    /// <summary>
    /// The connection is returned already open, and the caller owns it.
    /// </summary>
    public static SqlConnection _PrepareIndependentConnection()
    {
      Guid[] defaultPluginsRuntimeGuids = FDALPlugin.DefaultPluginsRuntimeGuids;
      // Requires exactly one default plugin, because its parameters are what define the
      // connection; zero or several both throw.
      if (defaultPluginsRuntimeGuids.Length != 1)
        throw new DALWireException("DAL Plugin default nie został zarejestrowany", Array.Empty<object>());
      DALPluginParameterHolderList list;
      EVRIVIKUtility.Verify(FDALPlugin.GetCurrentParameters(defaultPluginsRuntimeGuids[0], out list));
      SqlConnection connection = null;
      string server = FDALWires._ScrapParameter(list, "SQLServer", string.Empty);
      string database = FDALWires._ScrapParameter(list, "Database", string.Empty);
      // A missing SAIntegrated gives an empty string, which is not bool.FalseString, so integrated
      // security is used; the comparison is case-sensitive, so only "False" selects User ID and
      // Password.
      string integratedSecurity = FDALWires._ScrapParameter(list, "SAIntegrated", string.Empty);
      string user = FDALWires._ScrapParameter(list, "SAUser", string.Empty);
      string password = FDALWires._ScrapParameter(list, "SAPwd", string.Empty);
      string clientId = FEnvironment.Commons.ClientId;
      // User and password may be empty, but server and database must both be present.
      if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(database))
        throw new DALWireException("DAL Plugin default ma puste parametry", Array.Empty<object>());
      // Placeholder 2 is the authentication fragment and placeholder 3 is the client id sent as
      // Application Name. The login timeout is fixed at 5 seconds.
      connection = new SqlConnection(EVRIVIKUtility.FormatString("server={0};Initial Catalog={1};timeout=5;Application Name={3};{2}Encrypt=yes;TrustServerCertificate=yes;", server, database, (integratedSecurity != bool.FalseString ? "Integrated Security=SSPI;" : EVRIVIKUtility.FormatString("User ID={0};Password={1};", user, password)), clientId));
      connection.Open();
      return connection;
    }

    public static object GetContextInfoValue(string tableName)
    {
      if (DALRegistry.DefaultPlugins.Count == 0)
        throw new DALWireException("DAL Plugin default nie został zarejestrowany", Array.Empty<object>());
      IDALPlugin instance = DALRegistry.DefaultPlugins[0].Instance;
      DataTable dataTable;
      CResult.Verify(FDALInstaller.GetTableFromTotalDataSet(tableName, out dataTable));
      DbCommand cmd;
      CommandExecution cmdEx;
      bool result;
      CResult.Verify((instance.GetCommand(new CDALIntRequest("EVRIVIKReservedCommand.GetContextInfoSqlParameter", dataTable), out cmd, out cmdEx, out result)));
      SqlParameter sqlParameter = cmd?.Parameters["@ContextInfo"] as SqlParameter;
      return sqlParameter?.Value;
    }
  }
  [Serializable]
  public class DALWireException : EVRIVIKException
  {
    private DALWireException()
    {
    }

    /// <summary>
    /// Internal, so only this assembly can raise the exception; msg and p are passed unchanged to
    /// the base.
    /// </summary>
    internal DALWireException(string msg, params object[] p)
      : base(msg, p)
    {
    }

    /// <summary>
    /// The deserialization constructor is needed alongside [Serializable] so the exception can be
    /// rebuilt on the receiving side.
    /// </summary>
    protected DALWireException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt) => base.GetObjectData(info, ctxt);
  }
}
namespace Lorvomex.Common.DAL
{
  public static class DbConnectionsMonitor
  {
    /// <summary>
    /// Runs on first access to the class, and only from then on does FModules use
    /// VerifyActiveConnections.
    /// </summary>
    static DbConnectionsMonitor()
    {
      FModules.VerifySystemStateDelegate = new Func<IResult>(DbConnectionsMonitor.VerifyActiveConnections);
    }

    public static int ConnectionsCount
    {
      get
      {
        return 0;
      }
    }

    public static void MonitorConnection(DbCommand cmd)
    {
    }

    public static void MonitorConnection(DbConnection con)
    {
    }

    /// <summary>
    /// Checks the main thread with a limit of 0 first, and the limit-10 check runs only when that
    /// first result has no error.
    /// </summary>
    public static IResult VerifyActiveConnections()
    {
      IResult connectionsMaxCount = VerifyActiveConnectionsMaxCount(true, 0);
      return !connectionsMaxCount.Error ? VerifyActiveConnectionsMaxCount(false, 10) : connectionsMaxCount;
    }

    public static IResult VerifyActiveConnectionsMaxCount(bool mainThread, int maxCount)
    {
      return CResult.New("Weryfikacja liczby aktywnych połączeń");
    }
  }
}
