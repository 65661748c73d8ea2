/*
 * Runs maintenance work for the MSSQL DAL plugin over the SA connection: an INSERT … SELECT copy
 * into a table, cloud-hosting checks, a table and column mapping for a request, and calls to
 * SSCommon stored procedures that set up index settings, rebuild indexes and update statistics.
 * The index procedures run in a serializable transaction and report a status in the first column
 * of the first row; a negative status throws before commit, so the transaction is disposed without
 * committing. Most methods catch exceptions into a CResult and trace it. Exec_CopyTables,
 * GetIsAwsCommand and FixDefaultLanguageForServerLogins have no catch, so their exceptions reach
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Text;
using CResult = Lorvomex.Common.Defs.CResult;
using IResult = Lorvomex.Common.Defs.IResult;
using SCFTrace = Lorvomex.Common.Defs.Tracing.FTrace;
using SCIResult = Lorvomex.Common.Defs.IResult;
using SCResult = Lorvomex.Common.Defs.CResult;
using SCSecureBox = Lorvomex.Common.Defs.SecureBox;
using EVRIVIKTimeoutScope = Lorvomex.Common.Defs.TimeoutScope;
using EVRIVIKUtility = Lorvomex.Common.Defs.EVRIVIKUtility;

using DALCIntRequest = Lorvomex.Common.DAL.CDALIntRequest;
using DALCRequest = Lorvomex.Common.DAL.CDALRequest;
using DALException = Lorvomex.Common.DAL.DALException;
using DALExecFactory = Lorvomex.Common.DAL.DALFExec;
using DALIDALInternalRequest = Lorvomex.Common.DAL.IDALInternalRequest;
using DALParameter = Lorvomex.Common.DAL.DALParameter;
using DALParameterCollection = Lorvomex.Common.DAL.DALParameterCollection;
using DALPluginParameterIncorrectException = Lorvomex.Common.DAL.DALPluginParameterIncorrectException;
using DALTransactionHelper = Lorvomex.Common.DAL.TransactionHelper;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	public partial class MSSQLServerDALPluginDefault : MSSQLServerDALPluginBase, IDisposable
	{
		#region "    CopyTables"

		/// <summary>
		/// Copies rows by building the SELECT for the nested request and putting the context-info
		/// statement and "insert into {SqlNameSpace}.{table}" in front of its text. The whole batch
		/// then runs as one statement on the SA connection. The result is returned with nothing
		/// added, and failures come out as exceptions.
		/// </summary>
		private SCIResult Exec_CopyTables(DALIDALInternalRequest request)
		{
			SCResult result = new SCResult("Exec_CopyTables");
			DbCommand cmd = null;
			DALIDALInternalRequest q = new DALCIntRequest(request.NestedRequest);
			// GetSelectCommand fills cmd, and only its CommandText is used below.
			GetSelectCommand(q, out cmd);

			SqlConnection conn = SAConnection;
			try
			{
				StringBuilder sb2 = new StringBuilder();
				AppendContextInfoSettingStatement(sb2, request.ActReference);
				sb2.AppendLine(string.Format("insert into {0}.{1} {2}", SqlNameSpace, DALExecFactory.TableNaming(request.ActReference), cmd.CommandText));

				// start statement

				SqlCommand command = new SqlCommand(sb2.ToString(), conn);
				// The timeout comes from the current TimeoutScope, not from a fixed value.
				command.CommandTimeout = EVRIVIKTimeoutScope.CurrentTimeoutSeconds;
				command.ExecuteNonQuery();

			}
			finally
			{
				// The connection is closed even when the insert throws.
				this.CloseConnection(conn);
			}
			return result;
		}
		#endregion

		#region GetIsAzureCommand

		/// <summary>
		/// Sprstdza czy aplikacja działa na Azure.
		/// </summary>
		/// <returns></returns>
		private bool GetIsAzureCommand()
		{
			// This is true only when the scalar returned by the IsAzure script equals 1; any other
			// value gives false.
			return ExecuteDDLScript<int>(true, CloudCommands.IsAzure, null, true) == 1;


		}

		#endregion GetIsAzureCommand

		#region GetIsAwsCommand
		/// <summary>
		/// Sprstdza czy aplikacja działa na Aws.
		/// </summary>
		/// <returns></returns>
		private bool GetIsAwsCommand()
		{
			// Reads the first column of the first row as a boolean, and gives false when no row
			// comes back. The timeout here is fixed at 15 seconds instead of the scope value.
			SqlConnection conn = SAConnection;
			using (SqlConnectionInTransClose sqi = new SqlConnectionInTransClose(conn))
			{
				string sql = EVRIVIKUtility.FormatString(CloudCommands.IsAws);
				SqlCommand command = new SqlCommand(sql, conn)
				{
					CommandTimeout = 15,
				};
				DALTransactionHelper.SetupCommand(command, true);
				using (SqlDataReader dataReader = command.ExecuteReader())
				{
					if (dataReader.Read())
					{
						// GetBoolean needs a bit column; a value of any other type throws.
						return dataReader.GetBoolean(0);
					}
				}
			}
			return false;
		}
		#endregion GetIsAwsCommand

		#region Data mapping

		/// <summary>
		/// Builds at most one mapping, from FullTableNaming of ActReference to its TableName, with
		/// each column mapped to a column of the same name. A null ActReference gives an empty
		/// array.
		/// </summary>
		private DataTableMapping[] MakeDataMapping(DALIDALInternalRequest data)
		{
			List<DataTableMapping> map = new List<DataTableMapping>();

			if (data.ActReference != null)
			{
				DataTableMapping tableMapping = new DataTableMapping(this.FullTableNaming(data.ActReference),
					data.ActReference.TableName);
				map.Add(tableMapping);

				foreach (DataColumn column in data.ActReference.Columns)
				{
					tableMapping.ColumnMappings.Add(column.ColumnName, column.ColumnName);
				}
			}

			return map.ToArray();
		}

		#endregion Data mapping

		#region Indeksy

		private IResult GenerateDefaultDatabaseIndexesSettings(DALParameterCollection dp)
		{
			CResult result = new CResult("GenerateDefaultDatabaseIndexesSettings");
			try
			{
				SqlConnection conn = SAConnection;
				using (new SqlConnectionInTransClose(conn))
				{
					if (dp == null || dp.Count != 2)
					{
						throw new DALException("Niewłaściwa liczba parametrów");
					}
					if (!dp.Contains("@indexes"))
					{
						throw new DALPluginParameterIncorrectException("@indexes");
					}
					if (!dp.Contains("@defaultfillfactor"))
					{
						throw new DALPluginParameterIncorrectException("@defaultfillfactor");
					}

					using (SqlTransaction transaction = conn.BeginTransaction(IsolationLevel.Serializable))
					{
						SqlCommand cmd = new SqlCommand("exec [SSCommon].[GenerateDefaultIndexesSettings] @indexes, @defaultfillfactor", conn, transaction);
						// When parameter creation fails, the method returns early: the transaction
						// is disposed uncommitted and the trace call is skipped.
						if (!((bool)result.Check(DALParameterCollection.CreateParameters(dp, cmd))))
						{
							return result;
						}

						DALTransactionHelper.SetupCommand(cmd, true);
						cmd.CommandTimeout = EVRIVIKTimeoutScope.CurrentTimeoutSeconds;
						using (SqlDataReader dataReader = cmd.ExecuteReader())
						{
							if (dataReader.Read())
							{
								// Only the first row is checked. A status of zero or more, or no
								// row at all, lets the transaction commit.
								if (dataReader.GetInt32(0) < 0)
								{
									throw new Exception(Resource.AppLockException);
								}
							}
						}
						// The commit comes after the reader is disposed, because ADO.NET will not
						// commit while a reader is still open on the connection.
						transaction.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			SCFTrace.TraceResult(result, "GenerateDefaultDatabaseIndexesSettings");
			return result;
		}

		private IResult RebuildDatabaseIndexes(DALParameterCollection dp)
		{
			CResult result = new CResult("RebuildDatabaseIndexes");
			try
			{
				SqlConnection conn = SAConnection;
				using (new SqlConnectionInTransClose(conn))
				{
					if (dp == null || dp.Count != 1)
					{
						throw new DALException("Niewłaściwa liczba parametrów");
					}
					if (!dp.Contains("@overwrite"))
					{
						throw new DALPluginParameterIncorrectException("@overwrite");
					}

					using (SqlTransaction transaction = conn.BeginTransaction(IsolationLevel.Serializable))
					{
						SqlCommand cmd = new SqlCommand("exec [SSCommon].[RebuildIndexes] @overwrite", conn, transaction);
						cmd.CommandTimeout = EVRIVIKTimeoutScope.CurrentTimeoutSeconds;
						if (!((bool)result.Check(DALParameterCollection.CreateParameters(dp, cmd))))
						{
							return result;
						}

						DALTransactionHelper.SetupCommand(cmd, true);
						using (SqlDataReader dataReader = cmd.ExecuteReader())
						{
							if (dataReader.Read())
							{
								// -9 is tested before the general negative case so that it gets
								// its own message. For example, -9 gives
								// NotFoundIndexesSettingsException and -1 gives AppLockException.
								if (dataReader.GetInt32(0) == -9)
								{
									throw new Exception(Resource.NotFoundIndexesSettingsException);
								}
								else if (dataReader.GetInt32(0) < 0)
								{
									throw new Exception(Resource.AppLockException);
								}
							}
						}
						transaction.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			SCFTrace.TraceResult(result, "RebuildDatabaseIndexes");
			return result;
		}

		private IResult RebuildTableIndexes(DALParameterCollection dp)
		{
			CResult result = new CResult("RebuildTableIndexes");
			try
			{
				SqlConnection conn = SAConnection;
				using (new SqlConnectionInTransClose(conn))
				{
					if (dp == null || dp.Count != 3)
					{
						throw new DALException("Niewłaściwa liczba parametrów");
					}
					if (!dp.Contains("@schemaName"))
					{
						throw new DALPluginParameterIncorrectException("@schemaName");
					}
					if (!dp.Contains("@tableName"))
					{
						throw new DALPluginParameterIncorrectException("@tableName");
					}
					if (!dp.Contains("@overwrite"))
					{
						throw new DALPluginParameterIncorrectException("@overwrite");
					}

					using (SqlTransaction transaction = conn.BeginTransaction(IsolationLevel.Serializable))
					{
						SqlCommand cmd = new SqlCommand("exec [SSCommon].[RebuildTableIndexes] @schemaName, @tableName, @overwrite", conn, transaction);
						cmd.CommandTimeout = EVRIVIKTimeoutScope.CurrentTimeoutSeconds;
						if (!((bool)result.Check(DALParameterCollection.CreateParameters(dp, cmd))))
						{
							return result;
						}

						DALTransactionHelper.SetupCommand(cmd, true);
						using (SqlDataReader dataReader = cmd.ExecuteReader())
						{
							if (dataReader.Read())
							{
								if (dataReader.GetInt32(0) == -9)
								{
									throw new Exception(Resource.NotFoundIndexesSettingsException);
								}
								else if (dataReader.GetInt32(0) < 0)
								{
									throw new Exception(Resource.AppLockException);
								}
							}
						}
						transaction.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			SCFTrace.TraceResult(result, "RebuildTableIndexes");
			return result;
		}

		/// <summary>
		/// Requires a non-null but empty parameter collection; null or any entries are rejected.
		/// CreateParameters is still called, with nothing to add.
		/// </summary>
		private IResult UpdateStatisticsForRebuiltIndexesTables(DALParameterCollection dp)
		{
			CResult result = new CResult("UpdateStatisticsForRebuiltIndexesTables");
			try
			{
				SqlConnection conn = SAConnection;
				using (new SqlConnectionInTransClose(conn))
				{
					if (dp == null || dp.Count != 0)
					{
						throw new DALException("Niewłaściwa liczba parametrów");
					}

					using (SqlTransaction transaction = conn.BeginTransaction(IsolationLevel.Serializable))
					{
						SqlCommand cmd = new SqlCommand($"exec [SSCommon].[UpdateStatisticsForRebuiltIndexesTables]", conn, transaction);
						cmd.CommandTimeout = EVRIVIKTimeoutScope.CurrentTimeoutSeconds;
						if (!((bool)result.Check(DALParameterCollection.CreateParameters(dp, cmd))))
						{
							return result;
						}

						DALTransactionHelper.SetupCommand(cmd, true);
						using (SqlDataReader dataReader = cmd.ExecuteReader())
						{
							if (dataReader.Read())
							{
								if (dataReader.GetInt32(0) == -9)
								{
									throw new Exception(Resource.NotFoundIndexesSettingsException);
								}
								else if (dataReader.GetInt32(0) < 0)
								{
									throw new Exception(Resource.AppLockException);
								}
							}
						}
						transaction.Commit();
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			SCFTrace.TraceResult(result, "UpdateStatisticsForRebuiltIndexesTables");
			return result;
		}

		#endregion Indeksy

		#region SpecialCommands

		/// <summary>
		/// Groups the returned (schema, table) rows by schema. For example, rows (dbo,A), (dbo,B),
		/// (sales,C) give dbo→[A,B] and sales→[C]. On failure the error is only traced, so the
		/// caller gets whatever was collected before it, which may be an empty dictionary. Keys use
		/// the default case-sensitive string comparer.
		/// </summary>
		private Dictionary<string, List<string>> GetDatabaseTablesNamesWithDeterminedIndexesSettings()
		{
			CResult result = new CResult("Pobranie informacji o nazwach tabel z określonymi domyślnymi ustawieniami indeksów w bazie danych");
			Dictionary<string, List<string>> determinedTables = new Dictionary<string, List<string>>();
			try
			{
				SqlConnection conn = SAConnection;
				using (new SqlConnectionInTransClose(conn))
				{
					SqlCommand command = new SqlCommand(EVRIVIKUtility.FormatString(SpecialCommands.GetDatabaseTablesNamesWithDeterminedIndexesSettings), conn);
					command.CommandTimeout = EVRIVIKTimeoutScope.CurrentTimeoutSeconds;
					DALTransactionHelper.SetupCommand(command, true);
					using (SqlDataReader dataReader = command.ExecuteReader())
					{
						while (dataReader.Read())
						{
							string schemaName = dataReader.GetString(0);
							string tableName = dataReader.GetString(1);

							if (!determinedTables.ContainsKey(schemaName))
							{
								determinedTables.Add(schemaName, new List<string> { tableName });
							}
							else
							{
								determinedTables[schemaName].Add(tableName);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			SCFTrace.TraceResult(result, "GetDatabaseTablesNamesWithDeterminedIndexesSettings");
			return determinedTables;
		}

		private IResult EnableFilestreamForDatabase(DALParameterCollection dp)
		{
			CResult result = CResult.New("Włączanie filestream bazy danych");
			try
			{
				if (dp == null || dp.Count != 1)
				{
					throw new DALException("Niewłaściwa liczba parametrów");
				}
				if (!dp.Contains("@FsFileDirectory"))
				{
					throw new DALPluginParameterIncorrectException("@FsFileDirectory");
				}

				DALCRequest dataRequest = new DALCRequest("EnableFilestreamForDatabase", new DataTable("EVRIVIKReservedAnyEntity"));

				SqlConnection conn = SAConnection;
				using (new SqlConnectionInTransClose(conn))
				{
					SqlCommand command = new SqlCommand(EVRIVIKUtility.FormatString(SpecialCommands.EnableFilestreamForDatabase), conn);
					command.CommandTimeout = EVRIVIKTimeoutScope.CurrentTimeoutSeconds;

					result.CheckAndVerify(DALParameterCollection.CreateParameters(dp, command));
					command.ExecuteNonQuery();
				}
			}
			catch (Exception exc)
			{
				result.Add(exc);
			}
			SCFTrace.TraceResult(result, "EnableFilestreamForDatabase");
			return result;
		}

		/// <summary>
		/// Pobranie ścieżki filestream.
		/// </summary>
		/// <returns>ścieżka filestream</returns>
		private string GetDatabaseFilestreamPath()
		{
			// Returns the first column of the first row, or an empty string. An empty string can
			// mean either no row or a caught failure.
			CResult result = new CResult("Pobranie ścieżki fizycznej filestream");
			string path = string.Empty;
			try
			{
				SqlConnection conn = SAConnection;
				using (new SqlConnectionInTransClose(conn))
				{
					SqlCommand getFilestreamPathCommand = new SqlCommand(EVRIVIKUtility.FormatString(SpecialCommands.GetDatabaseFilestreamPath), conn);
					getFilestreamPathCommand.CommandTimeout = EVRIVIKTimeoutScope.CurrentTimeoutSeconds;
					DALTransactionHelper.SetupCommand(getFilestreamPathCommand, true);
					using (SqlDataReader dataReader = getFilestreamPathCommand.ExecuteReader())
					{
						if (dataReader != null && dataReader.Read())
						{
							path = dataReader.GetString(0);
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			SCFTrace.TraceResult(result, "GetDatabaseFilestreamPath");
			return path;
		}
		#endregion

		/// <summary>
		/// Temporarily sets the shared m_Server SA credentials from the parameters, runs the
		/// default-language script on that server's SA connection, and then restores the
		/// credentials. It needs exactly five parameters. On success it returns an empty result;
		/// exceptions are not caught.
		/// </summary>
		private IResult FixDefaultLanguageForServerLogins(DALParameterCollection dp)
		{
			CResult result = new CResult("FixDefaultLanguageForServerLogins");

			// m_SAConnection is mutable object, and it might be already current references by some other DAL connection
			// This is an old MS SQL DB bug fix function which is ran every time, so we need to protect the m_SAConnection objects
			// in case it will be used by some other DAL connection
			bool saIntegratedTmp = this.m_Server.SaIntegrated;
			SCSecureBox saUserIdTmp = this.m_Server.SaUserId;
			SCSecureBox saPwdTmp = this.m_Server.SaPwd;

			try
			{
				if (dp == null || dp.Count != 5)
				{
					throw new DALException("Niewłaściwa liczba parametrów");
				}
				if (!dp.Contains("@SAIntegrated"))
				{
					throw new DALPluginParameterIncorrectException("@SAIntegrated");
				}
				if (!dp.Contains("@SALogin"))
				{
					throw new DALPluginParameterIncorrectException("@SALogin");
				}
				if (!dp.Contains("@SAPwd"))
				{
					throw new DALPluginParameterIncorrectException("@SAPwd");
				}
				if (!dp.Contains("@DBAdmin"))
				{
					throw new DALPluginParameterIncorrectException("@DBAdmin");
				}
				if (!dp.Contains("@DBUser"))
				{
					throw new DALPluginParameterIncorrectException("@DBUser");
				}

				// A null @SAIntegrated value counts as false. Convert.ToBoolean accepts a bool, a
				// number or the strings "True" and "False", so a string such as "1" throws
				// FormatException.
				this.m_Server.SaIntegrated = Convert.ToBoolean((dp["@SAIntegrated"] as DALParameter).Value ?? false);
				// A null login or password becomes an empty string before being wrapped in
				// SecureBox.
				this.m_Server.SaUserId = (SCSecureBox)((dp["@SALogin"] as DALParameter).Value?.ToString() ?? string.Empty);
				this.m_Server.SaPwd = (SCSecureBox)((dp["@SAPwd"] as DALParameter).Value?.ToString() ?? string.Empty);

				using (new SqlConnectionInTransClose(this.m_Server.SAConnection))
				{
					// @DBAdmin and @DBUser are formatted into the script text, quotes doubled in the
					// literals and closing brackets doubled in the identifiers, so a null value throws here.
					string dbAdmin = ((DALParameter)dp["@DBAdmin"]).Value.ToString();
					string dbuser = ((DALParameter)dp["@DBUser"]).Value.ToString();
					// The arguments go in by position: the first two are the quote-escaped admin
					// and user names, the last two are the bracket-escaped ones.
					SqlCommand cmd = new SqlCommand(EVRIVIKUtility.FormatString(SpecialCommands.FixDBUsersDefaultLanguage, dbAdmin.Replace("'", "''"), dbuser.Replace("'", "''"), dbAdmin.Replace("]", "]]"), dbuser.Replace("]", "]]")), this.m_Server.SAConnection);
					try
					{
						cmd.CommandTimeout = EVRIVIKTimeoutScope.CurrentTimeoutSeconds;
						DALTransactionHelper.SetupCommand(cmd, true);
						cmd.ExecuteNonQuery();
					}
					finally
					{
						// Closes the connection the command used, even when the script fails.
						cmd.Connection.Close();
					}
				}
			}
			finally
			{
				// Restoring the credentials in finally means later users of m_Server see the
				// original values, even after a parameter error or a failed script.
				this.m_Server.SaIntegrated = saIntegratedTmp;
				this.m_Server.SaUserId = saUserIdTmp;
				this.m_Server.SaPwd = saPwdTmp;
			}
			return result;
		}
	}
}
