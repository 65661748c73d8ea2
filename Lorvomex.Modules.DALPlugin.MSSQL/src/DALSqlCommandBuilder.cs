using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Lorvomex.Common.Defs;
using System.Collections.Generic;
using Lorvomex.Common.DAL;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
    /// <summary>
    /// Implementierung des DbCommandBuilders für MS SQL
    /// </summary>
    public class DALSqlCommandBuilder : System.Data.Common.DbCommandBuilder
	{
		private DataTable m_DataTable;
		private SqlConnection m_Connection;
		private string m_TableName;
		private string m_FullTableName;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="connection"></param>
        /// <param name="fullTableName"></param>
        public DALSqlCommandBuilder(DataTable dataTable, SqlConnection connection, string fullTableName)
		{
			m_DataTable = dataTable;
			m_Connection = connection;
			m_FullTableName = fullTableName;
            // The short table name is derived from the DataTable. SQL statements use
            // m_FullTableName instead.
            m_TableName = DALFExec.TableNaming(m_DataTable);
        }

		#region DbCommandBuilder abstrakte Eigenschaften und Methoden überschrieben

		/// <summary>
		/// This method is called before an INSERT, UPDATE, or DELETE statement is sent that assigns the DataRow values to the 
		/// <see cref="P:System.Data.Common.DbCommandBuilder.DataAdapter">DataAdapter</see>.
		/// </summary>
		/// <param name="parameter">The <see cref="T:System.Data.Common.DbParameter">DbParameter</see> specified by the data adapter. </param>
		/// <param name="row">The <see cref="T:System.Data.DataRow">DataRow</see> specified by the data adapter. </param>
		/// <param name="statementType">One of the <see cref="T:System.Data.StatementType">StatementType</see> values that specifies whether the command is an INSERT, UPDATE, or DELETE. </param>
		/// <param name="whereClause">If true, the command is part of an UPDATE or DELETE statement; if false, the command is part of an INSERT statement. </param>
		protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
		{
		}

		/// <summary>
		/// Gets the name of the parameter with the specified index.
		/// </summary>
		/// <param name="parameterOrdinal">The number to be included as part of the parameter's name.</param>
		/// <returns></returns>
		protected override string GetParameterName(int parameterOrdinal)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Updates the given parameter name as appropriate for a parameter name.
		/// </summary>
		/// <param name="parameterName">The parameter name.</param>
		/// <returns></returns>
		protected override string GetParameterName(string parameterName)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Gets the name of the specified parameter in the format @p#.
		/// </summary>
		/// <param name="parameterOrdinal">The number to be included as part of the parameter's name.</param>
		/// <returns></returns>
		protected override string GetParameterPlaceholder(int parameterOrdinal)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Not implemented!
		/// </summary>
		/// <param name="adapter"></param>
		protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region überschriebene Methoden

		/// <summary>
		/// Generates a SqlCommand for inserting values into the database based on the target <see cref="DataTable"/>.
		/// </summary>
		/// <param name="useColumnsForParameterNames"></param>
		/// <returns></returns>
		public SqlCommand GetInsertCommand(bool useColumnsForParameterNames)
		{
			SqlCommand cmd = CreateCommand();

			StringBuilder cols = new StringBuilder();
			StringBuilder vals = new StringBuilder();

			// Spalten und Werte einbauen, Autoinkrement PrimaryKeys ignorieren
			List<DataColumn> autoincrementPKColumns = GetAutoIncrementPrimaryKeyColumns(m_DataTable);

			// Alle Columns der DataTable
			foreach (DataColumn column in m_DataTable.Columns)
			{
				// Ignoriere Autoinkrement PrimaryKeys
				if (autoincrementPKColumns.Contains(column))
				{
					continue;
				}

				// Column names and value placeholders are appended in step, so the Nth column
				// always pairs with the Nth value.
				if (cols.Length > 0)
				{
					cols.Append(", ");
					vals.Append(", ");
				}

				cols.Append(GetColumnName(column));

				SqlParameter param = CreateParameter(column);
				cmd.Parameters.Add(param);

				// Guid and DateTime columns with no default value and a nonzero AutoIncrementSeed
				// get a server value when the row passes null. NEWID() fills a Guid and GETDATE()
				// fills a DateTime; a non-null value is stored as given.
				if (column.DataType == typeof(Guid) && column.DefaultValue.Equals(DBNull.Value) && column.AutoIncrementSeed != 0)
				{
					vals.AppendFormat("ISNULL({0},NEWID())", param.ParameterName);
				}
				else if (column.DataType == typeof(DateTime) && column.DefaultValue.Equals(DBNull.Value) && column.AutoIncrementSeed != 0)
				{
					vals.AppendFormat("ISNULL({0},GETDATE())", param.ParameterName);
				}
				else
				{
					vals.Append(param.ParameterName);
				}
			}

			// The table name is inserted exactly as passed to the constructor. Columns go through
			// ColumnNaming.
			cmd.CommandText = "INSERT INTO " + m_FullTableName + "(" + cols + ") VALUES (" + vals + ")";

			TransactionHelper.SetupCommand(cmd, false);

			return cmd;
		}

		/// <summary>
		/// Creates the correct <see cref="SqlParameter"/> for the given <see cref="DataColumn"/>
		/// </summary>
		/// <param name="coll"></param>
		/// <param name="dt"></param>
		/// <param name="state"></param>
		public static void CreateParameters(SqlParameterCollection coll, DataTable dt, DataRowState state)
		{
			List<DataColumn> autoincrementPKColumns = GetAutoIncrementPrimaryKeyColumns(dt);

			foreach (DataColumn column in dt.Columns)
			{
				SqlParameter param = CreateParameter(column);

				// Originalversion der Autoincrement PK sind beim Löschen interessant
				if (state == DataRowState.Deleted)
				{
					if (!autoincrementPKColumns.Contains(column))
					{
						continue;
					}

					param.SourceVersion = DataRowVersion.Original;
				}
				else
				{
					// Non-Image parameters are InputOutput so that values the server returns can
					// flow back into the row. Image parameters stay Input only.
					param.Direction = (param.SqlDbType == SqlDbType.Image) ? ParameterDirection.Input : ParameterDirection.InputOutput;
				}

				coll.Add(param);
			}
		}

		/// <summary>
		/// Generates a SqlCommand for updating values in the database based on the target <see cref="DataTable"/>.
		/// </summary>
		/// <param name="useColumnsForParameterNames"></param>
		/// <returns></returns>
		public SqlCommand GetUpdateCommand(bool useColumnsForParameterNames)
		{
			SqlCommand cmd = CreateCommand();

			StringBuilder updateCols = new StringBuilder();
			StringBuilder whereCols = new StringBuilder();

			var primaryKey = m_DataTable.PrimaryKey;

			// Alle Columns der DataTable einbauen.
			// Bei der PKs alte Werte aus der DB verwenden (original Version) um zu prüfen, ob der PK noch in der DB vorhanden ist.
			foreach (DataColumn column in m_DataTable.Columns)
			{
				// PrimaryKey is an empty array when the table has no key, so no column counts as a
				// key in that case.
				bool isPrimaryKey = Array.IndexOf(primaryKey, column) >= 0;

				// Each compared column adds "col=@OriginalCol" to the WHERE clause, bound to the
				// row's Original value. An update then only hits a record that still holds those
				// values.
				if (ShouldColumnBeCompared(column, isPrimaryKey))
				{
					SqlParameter originalParam = CreateOriginalParameter(column);
					cmd.Parameters.Add(originalParam);

					if (whereCols.Length > 0)
					{
						whereCols.Append(" AND ");
					}

					AppendWhereColumn(cmd, whereCols, column, originalParam);
				}

				// Spalten die nicht geändert werden können (PK, ReadOnly), nicht in Update-Statement einbauen.
				if (!(isPrimaryKey || column.ReadOnly))
				{
					SqlParameter param = CreateParameter(column);
					cmd.Parameters.Add(param);

					if (updateCols.Length > 0)
					{
						updateCols.Append(", ");
					}

					updateCols.Append(GetColumnName(column)).Append("=").Append(param.ParameterName);
				}
			}

			// The statement needs at least one compared column and one settable column; otherwise
			// SET or WHERE is left empty.
			cmd.CommandText = "UPDATE " + m_FullTableName + " SET " + updateCols + " WHERE " + whereCols;

			TransactionHelper.SetupCommand(cmd, false);

			return cmd;
		}

		/// <summary>
		/// Generates a SqlCommand for deleting values in the database based on the target <see cref="DataTable"/>.
		/// </summary>
		/// <param name="useColumnsForParameterNames"></param>
		/// <returns></returns>
		public SqlCommand GetDeleteCommand(bool useColumnsForParameterNames)
		{
			SqlCommand cmd = CreateCommand();

			StringBuilder whereCols = new StringBuilder();

			var primaryKey = m_DataTable.PrimaryKey;

			// Alle Columns der DataTable einbauen.
			// Für PKs alte Werte verwenden
			foreach (DataColumn column in m_DataTable.Columns)
			{
				bool isPrimaryKey = Array.IndexOf(primaryKey, column) >= 0;

				// In a delete, compared columns bind their Original values because a deleted row
				// has no Current values.
				if (ShouldColumnBeCompared(column, isPrimaryKey))
				{
					if (whereCols.Length > 0)
					{
						whereCols.Append(" AND ");
					}

					SqlParameter param = CreateParameter(column);
					param.SourceVersion = DataRowVersion.Original;
					cmd.Parameters.Add(param);

					AppendWhereColumn(cmd, whereCols, column, param);
				}
			}

			cmd.CommandText = "DELETE FROM " + m_FullTableName + " WHERE " + whereCols;

			TransactionHelper.SetupCommand(cmd, false);

			return cmd;
		}

		/// <summary>
		/// Gibt zurück, ob Spalte bei der Prüfung auf Veränderungen berücksichtigt werden soll.
		/// </summary>
		/// <param name="column"></param>
		/// <param name="isPrimaryKey"></param>
		/// <returns></returns>
		private bool ShouldColumnBeCompared(DataColumn column, bool isPrimaryKey)
		{
			// Bei Optimistic Concurrency sind Felder, die nicht den Originalwert in der DB haben, auch als geändert markiert.
			// Hier aber nicht gewollt.
			// Auch zeitaufwändig, da der Datentyp ntext nicht gut verglichen werden kann
			if (column.DataType == typeof(string) && (column.MaxLength < 1 || column.MaxLength > 4000))
			{
				return false;
			}

			// Felder des Typs TimeStamp filtern
			if (column.DataType == typeof(byte[]))
			{
				return false;
			}

			// ConflictOption comes from the base builder. OverwriteChanges tests only that the
			// primary key still exists, while the other two options compare every column that
			// passed the filters above. Any other value compares nothing.
			switch (this.ConflictOption)
			{
				case ConflictOption.OverwriteChanges:
					// Bei der Prüfung auf überschriebene Werte müssen gleiche Primärschlüssel geprüft werden (Record Existence Test)
					return isPrimaryKey;

				case ConflictOption.CompareRowVersion:
					// Prüfung der Version einer Reihe, allerdings vollständige Prüfung, nicht nur des TimeStamps
					return true;

				case ConflictOption.CompareAllSearchableValues:
					// Prüfung auf alle durchsuchbaren Werte
					return true;
			}
			return false;
		}

		/// <summary>
		/// Erstellt die Parameter für das Insert/Update/Delete Statement anhand eines <see cref="DataColumn"/>.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		private static SqlParameter CreateParameter(DataColumn column)
		{
			SqlParameter param = new SqlParameter();
			// Parameter names come straight from column names. For example, column Name gives
			// @Name, and its Original copy gives @OriginalName.
			param.ParameterName = "@" + column.ColumnName;
			param.SourceColumn = column.ColumnName;
			param.DbType = SCConvert.GetDbType(column.DataType);

			if (param.DbType == DbType.Binary)
			{
				// Prüfpunkt: 2
				if (column.MaxLength == -1 || column.MaxLength > 8000)
				{
					param.SqlDbType = SqlDbType.Image;

					if (param.Direction == ParameterDirection.InputOutput)
					{
						param.Direction = ParameterDirection.Input;
					}
				}
			}
			// Binary Datentypen haben nach der Konvertierung Length = -1, deswegen muss die SqlParameter.Size geändert werden.
			param.Size = column.MaxLength;

			param.IsNullable = column.AllowDBNull;
			// Prüfpunkt: 4, 14
			param.Direction = ParameterDirection.Input;
			param.SourceVersion = DataRowVersion.Default;
			return param;
		}

		/// <summary>
		/// Creates a parameter for the "Original" version of the <see cref="DataColumn"/>.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		private SqlParameter CreateOriginalParameter(DataColumn column)
		{
			SqlParameter param = CreateParameter(column);
			// The "Original" prefix keeps the WHERE parameter apart from the SET parameter for the
			// same column in one command.
			param.ParameterName = "@Original" + column.ColumnName;
			param.SourceVersion = DataRowVersion.Original;
			return param;
		}

		/// <summary>
		/// Appends the WHERE term that compares a column with its Original value. A nullable column
		/// also matches when both are null, since "col=NULL" is never true.
		/// </summary>
		private void AppendWhereColumn(SqlCommand cmd, StringBuilder whereCols, DataColumn column, SqlParameter originalParam)
		{
			if (column.AllowDBNull)
			{
				SqlParameter isNullParam = CreateIsNullParameter(column);
				isNullParam.SourceVersion = DataRowVersion.Original;
				cmd.Parameters.Add(isNullParam);

				whereCols.Append("((").Append(isNullParam.ParameterName).Append(" = 1 AND ").Append(GetColumnName(column)).Append(" IS NULL) OR (")
					.Append(GetColumnName(column)).Append("=").Append(originalParam.ParameterName).Append("))");
			}
			else
			{
				whereCols.Append(GetColumnName(column)).Append("=").Append(originalParam.ParameterName);
			}
		}

		/// <summary>
		/// Creates a parameter for checking if the given <see cref="DataColumn"/> is null.
		/// </summary>
		/// <param name="column"></param>
		/// <returns></returns>
		private SqlParameter CreateIsNullParameter(DataColumn column)
		{
			SqlParameter param = CreateParameter(column);
			param.ParameterName = "@IsNull_" + column.ColumnName;
			// SourceColumnNullMapping makes the adapter bind whether the source value is null, not
			// the value itself, so the type is set to Int.
			param.SourceColumnNullMapping = true;
			param.SqlDbType = SqlDbType.Int;
			return param;
		}

		/// <summary>
		/// Rückgabe aller auto-increment Primary Key columns
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		private static List<DataColumn> GetAutoIncrementPrimaryKeyColumns(DataTable dt)
		{
			List<DataColumn> cols = new List<DataColumn>();
			// Only columns in the table's PrimaryKey are checked. A table without a primary key
			// yields an empty list, and every column is then inserted.
			foreach (DataColumn col in dt.PrimaryKey)
			{
				if (col.AutoIncrement)
				{
					cols.Add(col);
				}
			}
			return cols;
		}

		/// <summary>
		/// Erstellt leeres Comand-Objekt und passt es an
		/// </summary>
		/// <returns>
		/// Neues Command-Objekt
		/// </returns>
		private SqlCommand CreateCommand()
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandType = CommandType.Text;
			cmd.Connection = m_Connection;
			// The timeout is read from TimeoutScope once, when the command is created.
			cmd.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;

			// The command joins the current transaction here. The generators call SetupCommand
			// again after the text and parameters are set.
			TransactionHelper.SetupCommand(cmd, false);

			return cmd;
		}

		/// <summary>
		/// Gibt den konvertierten ColumnNamen mit Klammern zu Verwendung im Sql-Statement zurück.
		/// </summary>
		/// <param name="col">Die DataColumn</param>
		/// <returns></returns>
		private string GetColumnName(DataColumn col)
		{
			return DALFExec.ColumnNaming(col.ColumnName);
		}

		#endregion	
    }
}
