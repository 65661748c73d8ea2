/*
 * Builds and runs ad hoc SELECT queries over a table whose entity type is generated at runtime.
 * Initialize stores the table name, schema name and parameters, and hands the column descriptions
 * to the query generator, which keeps them as builder state. The query methods give results only
 * after Initialize has set both names. GetDataTable assembles the SQL text itself, runs it on the
 * connection of a newly created context and copies the rows into a DataTable.
 */
using PrilaDex.App.Interfaces.DynamicDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Linq;
using System.Text.RegularExpressions;

namespace PrilaDex.Common.SQL.DAL.DynamicDataAccess
{
	public class DynamicDataRepository : IDynamicDataRepository
	{
		/// <summary>
		/// Every Initialize and query call goes through this generator; RegisterTypes replaces the
		/// property set it holds, so the last Initialize decides the generated type.
		/// </summary>
		IDynamicQueryGenerator queryGenerator;

		public DynamicDataRepository(IDynamicQueryGenerator queryGenerator)
		{
			this.queryGenerator = queryGenerator;
		}

		public string DataClassName { get; set; }
		public string DataSchemaName { get; set; }
		public object[] Parameters { get; set; }

		public void Initialize(GridDescriptionDTO gridDescription)
		{
			if (gridDescription != null)
			{
				// Passes the Parameters already stored on this instance, not anything taken from
				// the grid description.
				Initialize(gridDescription.TableName, gridDescription.ShemaName, Parameters, gridDescription.ColumnDescriptions);
			}
		}

		public void Initialize(string dataClassName, string dataSchemaName, object[] parameters, params IDynamicPropertyData[] dynamicPropertiesData)
		{
			DataClassName = dataClassName;
			DataSchemaName = dataSchemaName;
			Parameters = parameters;
			queryGenerator.RegisterTypes(dynamicPropertiesData);
		}

		public void Initialize(string dataClassName, string dataSchemaName, object[] parameters, IDynamicPropertyData[] dynamicPropertiesData, Type baseType, IEnumerable<Type> implementedInterfaces)
		{
			this.DataClassName = dataClassName;
			this.DataSchemaName = dataSchemaName;
			this.Parameters = parameters;
			this.queryGenerator.RegisterTypes(dynamicPropertiesData, baseType, implementedInterfaces);
		}

		public IQueryable GetDataQueryable()
		{
			if (this.DataClassName == null || this.DataSchemaName == null)
				return null;
			IDynamicDbBase dynamicDb = queryGenerator.CreateDynamicDb(this.DataClassName, this.DataSchemaName, this.Parameters);
			return dynamicDb.GetIQuerable();
		}

		/// <summary>
		/// Zwraca nowy obiekt COntextu. Używać do jednorazowych operacji.
		/// </summary>
		/// <returns></returns>
		public IDynamicDbBase GetDynamicDb()
		{
			// Each call builds a new context from the current names, parameters and registered
			// properties; null is returned when either name is missing.
			if (this.DataClassName == null || this.DataSchemaName == null)
				return null;
			IDynamicDbBase dynamicDb = queryGenerator.CreateDynamicDb(this.DataClassName, this.DataSchemaName, this.Parameters);
			return dynamicDb;
		}

		public DataTable GetDataTable(string[] columns, string where, string[] columnsToSort, bool[] columnsSortedDescending)
		{
			return GetDataTable(columns, where, columnsToSort, columnsSortedDescending, null);
		}

		public DataTable GetDataTable(string[] columns, string where, string[] columnsToSort, bool[] columnsSortedDescending, IEnumerable<DbParameter> queryParameters)
		{
			// The sort arrays must pair up by index, and a mismatch throws before any context is
			// built. If either array is null, no ORDER BY is produced.
			if (columnsToSort != null && columnsSortedDescending != null)
			{
				if (columnsToSort.Length != columnsSortedDescending.Length)
				{
					throw new ArgumentException("Tablice columnsToSort i columnsSortedDescending mają różne długości");
				}
			}

			IDynamicDbBase dynamicDb = GetDynamicDb();
			if (dynamicDb != null)
			{
				// A null or empty column list, like a missing context or connection, makes the
				// method return null rather than an empty table.
				if (columns != null && columns.Any())
				{
					string columnsPart = string.Join(", ", columns);

					string wherePart = string.Empty;

					if (!string.IsNullOrWhiteSpace(where))
					{
						// The filter text is inserted as given, except that N'...' literals lose
						// their N prefix.
						wherePart = $"WHERE {RemoveNvarchars(where)}";
					}

					string orderByPart = string.Empty;
					if (columnsToSort != null && columnsSortedDescending != null)
					{
						List<string> sortQueryList = new System.Collections.Generic.List<string>();
						for (int i = 0; i < columnsToSort.Length; i++)
						{
							if (columnsSortedDescending[i])
							{
								sortQueryList.Add($"{columnsToSort[i]} DESC");
							}
							else
							{
								sortQueryList.Add($"{columnsToSort[i]}");
							}
						}
						if (sortQueryList.Any())
						{
							orderByPart = $"ORDER BY {string.Join(", ", sortQueryList)}";
						}
					}

					//Wstrzykiwanie parametrów do kwerendy
					string parametersPart = MakeParametersStatement(queryParameters);


					// Example: columns Id and Name, schema dbo, table Items, where Id > 1 and Name
					// sorted descending give SELECT Id, Name FROM dbo.Items  WHERE Id > 1 ORDER BY
					// Name DESC. A parameter p adds (@p) after the table.
					string queryString = $"SELECT {columnsPart} FROM {DataSchemaName}.{DataClassName} {parametersPart} {wherePart} {orderByPart}";
					DataTable dataTable = new DataTable();


					// Only a context deriving from BaseDbContext exposes the connection used here;
					// any other IDynamicDbBase yields null.
					DbConnection connection = (dynamicDb as BaseDbContext)?.Database.Connection;
					if (connection != null)
					{
						try
						{
							if (connection.State != ConnectionState.Open)
							{
								connection.Open();
							}
							using (var command = connection.CreateCommand())
							{
								command.CommandText = queryString;
								command.CommandType = CommandType.Text;
								InjectParameters2Command(command, queryParameters);

								// The command runs directly on the connection, so registered
								// interceptors are called by hand before and after reading, each
								// with a fresh interception context.
								foreach (IDbCommandInterceptor item in DbInterceptions.DbCommandInterceptors)
								{
									item.ReaderExecuting(command, new DbCommandInterceptionContext<DbDataReader>());
								}
								using (DbDataReader reader = command.ExecuteReader())
								{
									dataTable.Load(reader);
								}
								foreach (IDbCommandInterceptor item in DbInterceptions.DbCommandInterceptors)
								{
									item.ReaderExecuted(command, new DbCommandInterceptionContext<DbDataReader>());
								}
							}

							return dataTable;
						}
						catch (Exception)
						{
							throw;
						}
						finally
						{
							// Closes the connection on success or failure, including a connection
							// that was already open on entry.
							if (connection.State != ConnectionState.Closed)
							{
								connection.Close();
							}
						}
					}
				}
			}
			return null;
		}

		private void InjectParameters2Command(DbCommand command, IEnumerable<System.Data.Common.DbParameter> queryParameters)
		{
			if (queryParameters != null && queryParameters.Any())
			{
				command.Parameters.AddRange(queryParameters.ToArray());
			}
		}

		private string MakeParametersStatement(IEnumerable<System.Data.Common.DbParameter> queryParameters)
		{
			string result = string.Empty;
			if (queryParameters != null && queryParameters.Any())
			{
				string[] parameters = queryParameters.Select(p => $"@{p.ParameterName}").ToArray();

				result = $"({string.Join(", ", parameters)})";
			}

			return result;
		}

		private string RemoveNvarchars(string subquery)
		{
			// Strips the N prefix from literals made only of word characters, so Name = N'abc'
			// becomes Name = 'abc'. Literals that are empty or contain spaces are left unchanged.
			return Regex.Replace(subquery, @"N\'\w+\'", new MatchEvaluator(RemoveNvarcharIndicator));
		}

		private string RemoveNvarcharIndicator(Match match)
		{
			return match.Value.Substring(1);
		}
	}
}
