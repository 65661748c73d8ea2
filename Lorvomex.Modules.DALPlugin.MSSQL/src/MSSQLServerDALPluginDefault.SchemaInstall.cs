/*
 * Generates and runs the SQL Server DDL and probe queries for one DAL plugin: views behind stored
 * read requests, tables, foreign-key relations and indexes. Methods named Install/UnInstall/Is/Are
 * only build a command string in cmdText for the caller to run, while CreateView, DropView,
 * CreateIndexes, DropIndexes and IsTableDataChanged run their commands on the SAConnection
 * connection and close it in finally. Table-level methods first ask
 * CheckTableDefinitionChangeAllowed and return early, with no command, when it fails or refuses.
 * StoreRequest creates a view and records the request in m_StoredRequests, which GetStoredRequest
 * later reads to turn a Fill into SELECT * FROM that view. Errors are caught and added to the
 * returned CResult instead of being thrown.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
  /// <summary>
  /// Implementa podstawowe operacje w SQL-u.
  /// </summary>
  public partial class MSSQLServerDALPluginDefault : MSSQLServerDALPluginBase, IDisposable
	{
    #region properties reading

    /// <summary>
    /// Builds one SELECT with a SERVERPROPERTY column per requested name, aliased to the same name,
    /// and returns the open reader; the caller owns the reader and must close it before reusing the
    /// connection.
    /// </summary>
    private SqlDataReader GetServerPropertiesReader(SqlConnection sqlC, ICollection<string> requestedProperties)
    {
      // Example: {"Edition","ProductVersion"} gives "SERVERPROPERTY('Edition') as
      // Edition,SERVERPROPERTY('ProductVersion') as ProductVersion," before the trailing comma is
      // trimmed.
      string propCmdStr = string.Empty;
      foreach (string prop in requestedProperties)
        propCmdStr += string.Format("SERVERPROPERTY('{0}') as {1},", prop, prop);

      // An empty collection leaves the string empty, so no command runs and the method returns
      // null, which callers must check for.
      if (propCmdStr != string.Empty)
      {
        propCmdStr = propCmdStr.TrimEnd(',');

        SqlCommand sqlCommand = new SqlCommand(EVRIVIKUtility.FormatString("SELECT {0}", propCmdStr), sqlC);
        TransactionHelper.SetupCommand(sqlCommand, true);

        return sqlCommand.ExecuteReader();
      }
      return null;
    }
    #endregion



    /// <summary>
    /// Procedury składowane nie są obsługiwane - zwraca pusty tekst zapytania.
    /// </summary>
    /// <param name="req">zapytanie</param>
    /// <param name="cmdText">tekst zapytania</param>
    /// <param name="exec">typ zapytania(Funkcja, procedura, ...)</param>
    /// <returns>IResult</returns>
    public override IResult GetStoredProcedure(IDALInternalRequest req, out string cmdText, ref CommandExecution exec)
    {
      // Stored procedures are not supported, so the result carries no SQL and exec is forced to
      // Unknown, telling the caller there is nothing to run.
      CResult res = CResult.New(Resource.GetStoredProcedure, req.Command);
      cmdText = "";
      exec = CommandExecution.Unknown;
      return res;
    }

    private string PrepareViewName(IDALInternalRequest req)
    {
      return FullViewNaming(req.NestedRequestName, req.NestedRequestNameSpace);
    }

    private SqlCommand CreateDropViewCommand(string viewName, SqlConnection sqlConnection)
    {
      SqlCommand sqlCommand = new SqlCommand(
        "DECLARE @id int = object_id(@viewName); " +
        "IF coalesce(@id, 0) <> 0 BEGIN " +
        "DECLARE @stmt nvarchar(max) = N'DROP VIEW ' + QUOTENAME(OBJECT_SCHEMA_NAME(@id)) + N'.' + QUOTENAME(OBJECT_NAME(@id)); " +
        "EXEC sp_executesql @stmt; END", sqlConnection);
      sqlCommand.Parameters.Add("@viewName", SqlDbType.NVarChar).Value = viewName;
      return sqlCommand;
    }

    /// <summary>
    /// zamienia przyslane zapytanie na zapytanie query
    /// bieżący slownik o prawidłową komendę.
    /// </summary>
    /// <param name="req">zapytanie</param>
    /// <param name="cmdText">tekst zapytania</param>
    /// <param name="exec">typ zapytania(funkcja,procedura)</param>
    /// <returns>IResult</returns>
    public override IResult GetStoredRequest(IDALInternalRequest req, out string cmdText, ref CommandExecution exec)
    {
      // Returns a command only for names StoreRequest registered; every other case leaves cmdText
      // null and the result unchanged.
      CResult res = CResult.New(Resource.GetStoredRequest, req.NestedRequestName == null ? string.Empty : req.NestedRequestName);
      cmdText = null;
      string cmdType;
      // The exec check comes last, so a known view name still yields null unless the caller asks
      // for Fill.
      if (req.NestedRequestName != null && m_StoredRequests.TryGetValue(req.NestedRequestName, out cmdType)
          && exec == CommandExecution.Fill)
      {
        // Only the two reserved read commands are backed by a view; the SELECT targets the same
        // schema-qualified name PrepareViewName gave CreateView.
        if ((cmdType == "EVRIVIKReservedCommandRead") || (cmdType == "EVRIVIKReservedMultiEntityRead"))
          cmdText = String.Format("SELECT * FROM {0}", PrepareViewName(req));
      }
      return res;
    }

    /// <summary>
    /// Creates the view for a nested read request and registers it in m_StoredRequests so
    /// GetStoredRequest can resolve it later; other commands are ignored and return an empty
    /// result.
    /// </summary>
    private IResult StoreRequest(IDALInternalRequest req)
    {
      CResult res = CResult.New("StoreRequest");
      try
      {
        if ((req.NestedRequest.Command == "EVRIVIKReservedCommandRead") || (req.NestedRequest.Command == "EVRIVIKReservedMultiEntityRead"))
        {
          res.Check(CreateView(PrepareViewName(req), new CDALIntRequest(req.NestedRequest)));
          // The request is registered only if the view was created, so GetStoredRequest never
          // points at a view that failed to build. Storing again under the same name overwrites
          // the earlier command.
          if ((bool)res)
            m_StoredRequests[req.NestedRequestName] = req.NestedRequest.Command;
        }
      }
      catch (Exception e)
      {
        res.Add(e);
      }
      return res;
    }

    /// <summary>
    /// Usuwa widok o podanej nazwie
    /// </summary>
    /// <param name="viewName">Nazwa obiektu view w bazie mssql</param>
    /// <param name="req">rzadanie</param>
    /// <returns>IResult</returns>
    private IResult DropView(string viewName, IDALInternalRequest req)
    {
      // Runs the drop on its own SAConnection and always closes it; an error such as a timeout is
      // added to the result rather than thrown.
      CResult res = CResult.New("DropView");
      SqlConnection sqlConnection = SAConnection;
      try
      {
        SqlCommand sqlCommand = CreateDropViewCommand(viewName, sqlConnection);
        sqlCommand.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
        TransactionHelper.SetupCommand(sqlCommand, true);
        sqlCommand.ExecuteNonQuery();
      }
      catch (System.Exception e)
      {
        res.Add(e);
      }
      finally
      {
        CloseConnection(sqlConnection);
      }

      return res;
    }

		private IResult DropView( DataTable dt, DALParameterCollection dp)
		{
			CResult res = CResult.New("DropView");
			if (dp == null || dt == null)
				return res;
			SqlConnection sqlConnection = SAConnection;
			try
			{
				DALParameter parameter = null;
				string viewName = string.Empty;
				// A missing parameter, a parameter that is not a DALParameter, or a null value all
				// leave viewName empty, which skips the drop below.
				if (dp.Contains("@viewName") && dp["@viewName"] != null)
				{
				    parameter = dp["@viewName"] as DALParameter;
				}
				if (parameter != null && parameter.Value != null)
				{
				    viewName = parameter.Value.ToString();
				}
              
				// The namespace comes from the table's extended attribute when present, otherwise
				// from the plugin's SqlNameSpace; e.g. namespace "sales" and view "v1" give
				// "sales.v1".
				DALExtendedPropAttribute eproperty = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
				string tableNamespace = eproperty != null ? eproperty.Namespace : SqlNameSpace;
				// With no view name nothing runs, but the finally block still closes the
				// connection fetched above.
				if (!string.IsNullOrEmpty(viewName))
				{
					if (!string.IsNullOrEmpty(tableNamespace))
						viewName = tableNamespace + "." + viewName;
					SqlCommand sqlCommand = CreateDropViewCommand(viewName, sqlConnection);
					sqlCommand.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
					TransactionHelper.SetupCommand(sqlCommand, true);
					sqlCommand.ExecuteNonQuery();
				}
			}
			catch (System.Exception e)
			{
				res.Add(e);
			}
			finally
			{
				CloseConnection(sqlConnection);
			}

			return res;
		}

    /// <summary>
    /// Replaces a view: drops any existing one, then runs CREATE VIEW with the SELECT built by
    /// MakeSelectStm for the request.
    /// </summary>
    private IResult CreateView(string viewName, IDALInternalRequest req)
    {
      CResult res = CResult.New("CreateView");

      // The drop's result is not checked; if the old view still exists, the CREATE below fails and
      // that error is what the result reports.
      DropView(viewName, req);
      SqlConnection sqlConnection = SAConnection;
      try
      {
        // Server info messages raised during CREATE VIEW are captured through this handler so they
        // can be added to the result after the command.
        sqlConnection.InfoMessage += new SqlInfoMessageEventHandler(SqlConnection_InfoMessage);

        StringBuilder sb = new StringBuilder();
        sb.Append("CREATE VIEW "); sb.Append(viewName); sb.Append(" AS ");
        sb.Append(MakeSelectStm(req));

        SqlCommand sqlCommand = new SqlCommand(sb.ToString(), sqlConnection);
        sqlCommand.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
        TransactionHelper.SetupCommand(sqlCommand, true);
        sqlCommand.ExecuteNonQuery();
      }
      catch (System.Exception e)
      {
        res.Add(e);
      }
      finally
      {
        CloseConnection(sqlConnection);

        // Runs after the connection is closed, so any info message from the command has already
        // been captured; clearing the field keeps one call's message from showing up in the next
        // call's result.
        if (m_SqlInfoMessageException != null)
        {
          res.Add(m_SqlInfoMessageException);
          m_SqlInfoMessageException = null;
        }
      }
      return res;
    }

    /// <summary>
    /// Each message overwrites the shared field, so only the last message of a command is kept.
    /// </summary>
    private void SqlConnection_InfoMessage(object sender, SqlInfoMessageEventArgs e)
    {
      m_SqlInfoMessageException = new SqlInfoMessageException(e);
    }

    #region definitions for tables and relations (install/uninstall)

    /// <summary>
    /// Builds, but does not run, a CREATE TABLE statement from the DataTable's columns and unique
    /// constraints; cmdText stays null when the change is not allowed or building fails.
    /// </summary>
    private IResult InstallTable(DataTable dt, out string cmdText)
    {
      CResult res = CResult.New(Resource.GetInstallTableCmdText, dt.TableName);
      cmdText = null;

      bool allowed;
      // Check records a failed permission query in res; a successful query that returns allowed =
      // false also stops here, with cmdText left null.
      if (!res.Check(CheckTableDefinitionChangeAllowed(dt, out allowed)) || !allowed)
      {
        return res;
      }

      try
      {
        StringBuilder sb = new StringBuilder();
        DALExtendedPropAttribute eproperty = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;

        sb.Append("CREATE TABLE ");
        sb.Append(FullTableNaming(dt));
        sb.AppendLine("(");
        //kolumny
        string delim = string.Empty;
        bool autoIncr = false;
        foreach (DataColumn dc in dt.Columns)
        {
          // The separator is written before every column except the first, so the column list ends
          // without a trailing comma and the constraints below can add their own leading ",".
          if (delim != string.Empty)
          {
            sb.AppendLine(",");
            delim = string.Empty;
          }
          sb.Append(GetColumnDefinitionString(dc, true));
          delim = ",";
          // DEFAULT clauses are chosen from the SQL type name the column remaps to, and only for
          // columns that are not auto-increment.
          string lorvomextype = TypesRemaper.Remap(dc);
          if (dc.AutoIncrement)
            autoIncr = true;
          else
          {
            if (lorvomextype.Equals("uniqueidentifier"))
            { //Domyślna wartość dla kolumny GUID
              // A uniqueidentifier column gets DEFAULT (NEWID()) only if it is the table's global
              // identifier column, the table is DAL-managed and persistent, the column has no
              // DataTable default, and AutoIncrementSeed is non-zero.
              if (eproperty.DalManaged && eproperty.Persistent && //w miare możliwości
                (dc.ColumnName.Equals(eproperty.GlobalIdentifierColumn) && //gdy jest kolumna GUID;
                dc.DefaultValue.Equals(System.DBNull.Value) && dc.AutoIncrementSeed != 0)) //i value tej kolumny jest puste i jest
              {
                sb.Append(" DEFAULT (NEWID())");
              }
            }
            else if (!lorvomextype.Equals("timestamp") &&
              lorvomextype.Equals("datetime"))
            {
              // A datetime column gets DEFAULT (GETDATE()) under the same seed-non-zero and
              // no-default conditions; the timestamp test never changes the outcome here, since
              // the type must equal "datetime".
              if (dc.AutoIncrementSeed != 0 && dc.DefaultValue.Equals(System.DBNull.Value))
              {
                sb.Append(" DEFAULT (GETDATE())");
              }
            }
          }
        }

        //UNIQUE
        foreach (Constraint cons in dt.Constraints)
        {
          UniqueConstraint ucons = cons as UniqueConstraint;
          if (ucons != null)
          {
            sb.AppendLine(",");
            sb.Append("CONSTRAINT ");
            sb.Append(ucons.ConstraintName);
            // The DataTable's primary key becomes a clustered PRIMARY KEY; every other unique
            // constraint becomes a plain UNIQUE with the same constraint name.
            if (ucons.IsPrimaryKey)
              sb.Append(" PRIMARY KEY CLUSTERED (");
            else
              sb.Append(" UNIQUE (");
            delim = string.Empty;
            foreach (DataColumn dc in ucons.Columns)
            {
              if (delim != string.Empty)
                sb.Append(",");
              sb.Append(ColumnNaming(dc.ColumnName));
              delim = ",";
            }
            sb.Append(")");
            // Each constraint is followed by the shared IndexWithOptions text, the same suffix
            // every index command in this file ends with.
            sb.Append(" " + IndexWithOptions);
          }
        }
        // A DAL-managed table with no primary key gets an extra clustered key column stid: a plain
        // int NOT NULL when some column is auto-increment, otherwise an identity(1,1) that fills
        // itself.
        if (dt.PrimaryKey.Length == 0)
        {
          if (eproperty.DalManaged)
          {
            if (autoIncr)
              sb.Append(",stid int NOT NULL primary key clustered");
            else
              sb.Append(",stid int identity(1,1) primary key clustered");
          }
        }
        sb.AppendLine(")");
        cmdText = sb.ToString();
      }
      catch (System.Exception e)
      {
        res.Add(e);
      }

      return res;
    }

    /// <summary>
    /// Builds, but does not run, DROP TABLE for the table's full name, guarded by the same
    /// permission check as InstallTable.
    /// </summary>
    private IResult UnInstallTable(DataTable dt, out string cmdText)
    {
      CResult res = CResult.New(Resource.GetUnInstallTableCmdText, dt.TableName);
      cmdText = null;

      bool allowed;
      if (!res.Check(CheckTableDefinitionChangeAllowed(dt, out allowed)) || !allowed)
      {
        return res;
      }

      try
      {
        StringBuilder sb = new StringBuilder();

        sb.Append("DROP TABLE ");
        sb.Append(FullTableNaming(dt));

        cmdText = sb.ToString();
      }
      catch (System.Exception e)
      {
        res.Add(e);
      }
      return res;
    }

    /// <summary>
    /// Builds one ALTER TABLE ... ADD listing every foreign key whose child table is this table;
    /// cmdText stays null when there are none, so the caller has nothing to run.
    /// </summary>
    private IResult InstallRelations(DataTable dt, out string cmdText)
    {
      CResult res = CResult.New(Resource.GetInstallRelationsCmdText, dt.TableName);
      cmdText = null;
      bool allowed;
      if (!res.Check(CheckTableDefinitionChangeAllowed(dt, out allowed)) || !allowed)
      {
        return res;
      }
      try
      {
        StringBuilder sb = new StringBuilder();

        // The head is written before any constraint is found; atleastOneExist below decides
        // whether the text is used at all.
        sb.Append("ALTER TABLE " + FullTableNaming(dt) + " ADD ");
        string delim = string.Empty;
        string delim2 = string.Empty;
        bool atleastOneExist = false;
        foreach (Constraint cons in dt.Constraints)
        {
          ForeignKeyConstraint fcons = cons as ForeignKeyConstraint;
          // Constraints where this table is only the parent are skipped; they are added with the
          // child table's own relations.
          if (fcons != null && fcons.Table == dt)
          {
            if (delim != string.Empty)
              sb.Append(",");
            sb.Append(" CONSTRAINT " + fcons.ConstraintName);
            atleastOneExist = true;
            sb.Append(" FOREIGN KEY (");
            delim2 = string.Empty;
            foreach (DataColumn dc in fcons.Columns)
            {
              if (delim2 != string.Empty)
                sb.Append(",");
              sb.Append(ColumnNaming(dc.ColumnName));
              delim2 = ",";
            }
            sb.Append(") REFERENCES " + FullTableNaming(fcons.RelatedTable) + "(");
            delim2 = string.Empty;
            foreach (DataColumn dc in fcons.RelatedColumns)
            {
              if (delim2 != string.Empty)
                sb.Append(",");
              sb.Append(ColumnNaming(dc.ColumnName));
              delim2 = ",";
            }
            // Only Rule.Cascade maps to ON DELETE CASCADE; every other delete rule, including
            // SetNull and SetDefault, becomes NO ACTION.
            sb.Append(") ON DELETE ");
            string fkeydel = "NO ACTION";
            if (fcons.DeleteRule == Rule.Cascade)
              fkeydel = "CASCADE";
            sb.Append(fkeydel + " ");

            // ON UPDATE is always NO ACTION, whatever the DataTable's UpdateRule.
            sb.Append(" ON UPDATE ");
            fkeydel = "NO ACTION";
            sb.Append(fkeydel + " ");

            delim = ",";
          }
        }

        if (atleastOneExist)
        {
          cmdText = sb.ToString();
        }
      }
      catch (System.Exception e)
      {
        res.Add(e);
      }
      return res;
    }

    /// <summary>
    /// Builds one ALTER TABLE ... DROP CONSTRAINT a, CONSTRAINT b for the same child-side foreign
    /// keys InstallRelations adds; null when there are none.
    /// </summary>
    private IResult UnInstallRelations(DataTable dt, out string cmdText)
    {
      CResult res = CResult.New(Resource.GetUnInstallRelationsCmdText, dt.TableName);
      cmdText = null;
      bool allowed;
      if (!res.Check(CheckTableDefinitionChangeAllowed(dt, out allowed)) || !allowed)
      {
        return res;
      }
      try
      {
        StringBuilder sb = new StringBuilder();

        sb.Append("ALTER TABLE " + FullTableNaming(dt) + " DROP ");
        string delim = string.Empty;
        bool atleastOneExist = false;
        foreach (Constraint cons in dt.Constraints)
        {
          ForeignKeyConstraint fcons = cons as ForeignKeyConstraint;
          if (fcons != null && fcons.Table == dt)
          {
            if (delim != string.Empty)
              sb.Append(",");
            sb.Append(" CONSTRAINT " + fcons.ConstraintName);
            atleastOneExist = true;
            delim = ",";
          }
        }
        if (atleastOneExist)
        {
          cmdText = sb.ToString();
        }
      }
      catch (System.Exception e)
      {
        res.Add(e);
      }
      return res;
    }

    /// <summary>
    /// Runs CREATE INDEX commands on one connection from three sources: foreign-key and
    /// global-identifier constraints when AutoIndexFK is set, CreateIndexColumn entries, and the
    /// table's index attributes. The first failing command stops the rest and its error goes into
    /// the result.
    /// </summary>
    private IResult CreateIndexes(DataTable dt)
    {
      CResult res = CResult.New("CreateIndexes {0}", dt.TableName);
      bool allowed;
      if (!res.Check(CheckTableDefinitionChangeAllowed(dt, out allowed)) || !allowed)
      {
        return res;
      }

      SqlConnection sqlConnection = SAConnection;
      try
      {
        DALExtendedPropAttribute eproperty = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
        List<string> sqlIndexes = new List<string>();
        if (eproperty.AutoIndexFK)
        {
          foreach (Constraint c in dt.Constraints)
          {
            DataColumn[] columns;
            ForeignKeyConstraint fcons = c as ForeignKeyConstraint;
            // Indexed here: this table's own foreign keys, and a single-column unique constraint
            // on the global identifier column; every other constraint is skipped.
            if (fcons != null && fcons.Table == dt)
            {
              columns = fcons.Columns;
            }
            else
            {
              UniqueConstraint ucons = c as UniqueConstraint;
              if (ucons != null && ucons.Columns.Length == 1 &&
                  ucons.Columns[0].ColumnName == eproperty.GlobalIdentifierColumn)
              {
                columns = ucons.Columns;
              }
              else
              {
                continue;
              }
            }

            StringBuilder colBuilder = new StringBuilder();
            // The index is UNIQUE only if every column in it has DataColumn.Unique set; one
            // non-unique column makes it a plain nonclustered index.
            bool uniqueIndex = true;
            foreach (DataColumn dc in columns)
            {
              if (colBuilder.Length > 0)
                colBuilder.Append(",");
              colBuilder.Append(ColumnNaming(dc.ColumnName));
              if (!dc.Unique)
                uniqueIndex = false;
            }
            // Example, when ColumnNaming brackets names: columns A and B give key "IDX_[A],[B]",
            // then "IDX_[A]_[B]" after the comma replacement, then "IDX_A_B" once brackets are
            // stripped.
            string indexName = "IDX_" + colBuilder.ToString();
            // The duplicate check uses the unmodified key, so two constraints over the same
            // columns in the same order create only one index.
            if (!sqlIndexes.Contains(indexName))
            {
              sqlIndexes.Add(indexName);
              indexName = indexName.Replace(',', '_');
              int p;
              while ((p = indexName.IndexOfAny(new char[] { '[', ']' })) >= 0)
                indexName = indexName.Remove(p, 1);
              string cmdInFunc = EVRIVIKUtility.FormatString("CREATE {0} NONCLUSTERED INDEX {1} ON {2} ( {3} )",
                                                         uniqueIndex ? "UNIQUE" : "",
                                                         ColumnNaming(indexName), FullTableNaming(dt),
                                                         colBuilder.ToString());
              cmdInFunc = string.Join(" ", cmdInFunc, IndexWithOptions);
              SqlCommand sqlCommand = new SqlCommand(cmdInFunc, sqlConnection);
              sqlCommand.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
              TransactionHelper.SetupCommand(sqlCommand, true);
              sqlCommand.ExecuteNonQuery();
            }
          }
        }

        // Each entry is a comma-separated column list: "A,B" gives index IDX_A_B over "[A],[B]".
        // Spaces around the commas become part of the bracketed column names.
        foreach (string s in eproperty.CreateIndexColumn)
        {
          if (s != null && s.Length > 0)
          {
            string indexName = "IDX_" + s;
            indexName = indexName.Replace(',', '_');
            string s2 = s.Replace(",", "],[");
            string sqlCommand = EVRIVIKUtility.FormatString("CREATE NONCLUSTERED INDEX {0} ON {1} ( [{2}] )",
                                                        ColumnNaming(indexName), FullTableNaming(dt), s2);
            sqlCommand = string.Join(" ", sqlCommand, IndexWithOptions);
            SqlCommand SqlCommand2 = new SqlCommand(sqlCommand, sqlConnection);
            SqlCommand2.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
            TransactionHelper.SetupCommand(SqlCommand2, true);
            SqlCommand2.ExecuteNonQuery();
          }
        }

        // Attribute-defined indexes are built by GetCreateIndexCommandFromAttrs and named by the
        // attribute's IndexName, which DropIndexes reuses to drop them.
        Dictionary<string, DALTableCreateIndexAttribute> createIndexAttributes = DALMaker.GetCreateIndexAttributes(dt);
        if (createIndexAttributes != null)
        {
          foreach (DALTableCreateIndexAttribute i in createIndexAttributes.Values)
          {
            SqlCommand sqlCommand = new SqlCommand(GetCreateIndexCommandFromAttrs(i, dt), sqlConnection);
            sqlCommand.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
            TransactionHelper.SetupCommand(sqlCommand, true);
            sqlCommand.ExecuteNonQuery();
          }
        }
      }
      catch (System.Exception e)
      {
        res.Add(e);
      }
      finally
      {
        CloseConnection(sqlConnection);
      }

      return res;
    }

    /// <summary>
    /// Turns the attribute's flag value into keywords: every enum value whose bits are all set in
    /// attrs.Type adds a word, in the order Enum.GetValues returns the values.
    /// </summary>
    private string GetIndexTypeCmd(DALTableCreateIndexAttribute attrs)
    {
      string type = string.Empty;
      foreach (ColumnIndexType indexType in System.Enum.GetValues(typeof(ColumnIndexType)))
      {
        if ((attrs.Type & indexType) == indexType)
        {
          switch (indexType)
          {
            case ColumnIndexType.Clustered:
              type += " CLUSTERED ";
              break;
            case ColumnIndexType.NonClustered:
              type += " NONCLUSTERED ";
              break;
            // Every set value other than Clustered and NonClustered is written as UNIQUE.
            default:
              type += " UNIQUE ";
              break;
          }
        }
      }
      return type;
    }

    /// <summary>
    /// Example: IndexName "IX1", columns {"A","B"}, include {"C"} gives "CREATE &lt;type&gt; INDEX
    /// IX1 ON &lt;table&gt; ( A,B ) INCLUDE (C)", with names passed through ColumnNaming, followed
    /// by IndexWithOptions.
    /// </summary>
    private string GetCreateIndexCommandFromAttrs(DALTableCreateIndexAttribute attrs, DataTable dt)
    {
      string type = GetIndexTypeCmd(attrs);
      string cols = string.Empty;
      foreach (string s in attrs.IndexColumns)
      {
        if (!string.IsNullOrEmpty(cols))
          cols += ","; //dodawanie separatora po poprzedniej wartosci
        cols += string.Format("{0}", ColumnNaming(s));
      }

      string sqlCommand = EVRIVIKUtility.FormatString("CREATE {0} INDEX {1} ON {2} ( {3} )", type,
                                                  ColumnNaming(attrs.IndexName), FullTableNaming(dt), cols);

      // A null or empty IncludeColumns omits the INCLUDE clause entirely.
      if (attrs.IncludeColumns != null && attrs.IncludeColumns.Length > 0)
      {
        string include = string.Empty;
        foreach (string s in attrs.IncludeColumns)
        {
          if (!string.IsNullOrEmpty(include))
            include += ","; //dodawanie separatora po poprzedniej wartosci
          include += string.Format("{0}", ColumnNaming(s));
        }
        sqlCommand = EVRIVIKUtility.FormatString("{0} INCLUDE ({1})", sqlCommand, include);
      }
      sqlCommand = string.Join(" ", sqlCommand, IndexWithOptions);
      return sqlCommand;
    }

    /// <summary>
    /// Drops the indexes CreateIndexes made, with "DROP INDEX table.index" on one connection. An
    /// index that does not exist raises an error, which stops the remaining drops and goes into the
    /// result.
    /// </summary>
    private IResult DropIndexes(DataTable dt)
    {
      CResult res = CResult.New("DropIndexes {0}", dt.TableName);
      bool allowed;
      if (!res.Check(CheckTableDefinitionChangeAllowed(dt, out allowed)) || !allowed)
      {
        return res;
      }

      SqlConnection sqlConnection = SAConnection;
      try
      {
        DALExtendedPropAttribute eproperty = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
        List<string> sqlIndexes = new List<string>();
        // DropIndexes must derive the same names, in the same way, as CreateIndexes, or the DROP
        // will miss the index. Like CreateIndexes, it checks AutoIndexFK here.
        if (eproperty.AutoIndexFK)
        {
          foreach (Constraint c in dt.Constraints)
          {
            DataColumn[] columns;
            ForeignKeyConstraint fcons = c as ForeignKeyConstraint;
            if (fcons != null && fcons.Table == dt)
            {
              columns = fcons.Columns;
            }
            else
            {
              UniqueConstraint ucons = c as UniqueConstraint;
              if (ucons != null && ucons.Columns.Length == 1 &&
                  ucons.Columns[0].ColumnName == eproperty.GlobalIdentifierColumn)
              {
                columns = ucons.Columns;
              }
              else
              {
                continue;
              }
            }

            StringBuilder colBuilder = new StringBuilder();
            foreach (DataColumn dc in columns)
            {
              if (colBuilder.Length > 0)
                colBuilder.Append(",");
              colBuilder.Append(ColumnNaming(dc.ColumnName));
            }
            string indexName = "IDX_" + colBuilder.ToString();
            if (!sqlIndexes.Contains(indexName))
            {
              sqlIndexes.Add(indexName);
              indexName = indexName.Replace(',', '_');
              int p;
              while ((p = indexName.IndexOfAny(new char[] { '[', ']' })) >= 0)
                indexName = indexName.Remove(p, 1);
              SqlCommand sqlCommand = new SqlCommand(EVRIVIKUtility.FormatString("DROP INDEX {0}.{1}", FullTableNaming(dt),
                                                                             ColumnNaming(indexName)), sqlConnection);
              sqlCommand.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
              TransactionHelper.SetupCommand(sqlCommand, true);
              sqlCommand.ExecuteNonQuery();
            }
          }
        }

        // Names come from the raw entry with commas replaced, just as in CreateIndexes; e.g. "A,B"
        // drops IDX_A_B.
        foreach (string s in eproperty.CreateIndexColumn)
        {
          if (s != null && s.Length > 0)
          {
            string indexName = "IDX_" + s;
            indexName = indexName.Replace(',', '_');
            SqlCommand sqlCommand = new SqlCommand(EVRIVIKUtility.FormatString("DROP INDEX {0}.{1}", FullTableNaming(dt),
                                                                           ColumnNaming(indexName)), sqlConnection);
            sqlCommand.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
            TransactionHelper.SetupCommand(sqlCommand, true);
            sqlCommand.ExecuteNonQuery();
          }
        }

        Dictionary<string, DALTableCreateIndexAttribute> createIndexAttributes = DALMaker.GetCreateIndexAttributes(dt);
        if (createIndexAttributes != null)
        {
          foreach (DALTableCreateIndexAttribute i in createIndexAttributes.Values)
          {
            string indexName = i.IndexName;
            SqlCommand sqlCommand = new SqlCommand(EVRIVIKUtility.FormatString("DROP INDEX {0}.{1}", FullTableNaming(dt),
                                                                           ColumnNaming(indexName)), sqlConnection);
            sqlCommand.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
            TransactionHelper.SetupCommand(sqlCommand, true);
            sqlCommand.ExecuteNonQuery();
          }
        }
      }
      catch (System.Exception e)
      {
        res.Add(e);
      }
      finally
      {
        CloseConnection(sqlConnection);
      }

      return res;
    }

    /// <summary>
    /// Builds a query that returns the table's object id, or 0 when no object has that full name.
    /// </summary>
    private IResult IsTableInstalled( DataTable dt, out string cmdText )
		{
			CResult res = CResult.New(Resource.GetIsTableInstalledCmdText, dt.TableName);

			StringBuilder sb = new StringBuilder();
			sb.Append("SELECT ISNULL(object_id('"); sb.Append(FullTableNaming(dt)); sb.Append("'),0)");

		  cmdText = sb.ToString();

			return res;
		}

    /// <summary>
    /// Weryfikuje czy widok zdefiniowany przez naszego Dekoratora istnieje w
    /// naszej bazie.
    /// </summary>
    /// <param name="req">Zapytanie, dla którego sprawdzany jest widok</param>
    /// <param name="cmdText">Zwracana komenda jaka trzeba wywolać przez core</param>
    /// <returns>wynik</returns>
    private IResult IsViewInstalled( IDALInternalRequest req, out string cmdText )
    {
      // Builds a probe returning 1 or 0 for a view; for any other nested command cmdText stays
      // empty and the caller has nothing to run.
      CResult res = CResult.New("Weryfikacja istnienia widoku w bazie");
      cmdText = String.Empty;

      if (req.NestedRequest.Command == "EVRIVIKReservedCommandRead" || req.NestedRequest.Command == "EVRIVIKReservedMultiEntityRead")
      {
        StringBuilder sb = new StringBuilder();
        // Matches sys.views by bare name only, in any schema; single quotes are doubled so the
        // name cannot end the literal.
        sb.AppendLine( String.Format("if exists(select object_id from sys.views where name = '{0}')",
                                     req.NestedRequestName == null ? null : req.NestedRequestName.Replace("'", "''")) );
        sb.AppendLine(" select 1;");
        sb.AppendLine("else");
        sb.AppendLine(" select 0;");

        cmdText = sb.ToString();
      }

      return res;
    }

		/// <summary>
		/// Builds one query returning 1 only if the table and every child-side foreign key of this
		/// table exist. Example with key FK_A: "... WHEN ((COALESCE(object_id('t'), 0) &gt; 0) AND
		/// (COALESCE(object_id('FK_A'), 0) &gt; 0)) THEN 1 ELSE 0 END".
		/// </summary>
		private IResult AreRelationsInstalled(DataTable dt, out string cmdText)
		{
			CResult res = CResult.New(Resource.GetAreRelationsInstalledCmdText, dt.TableName);

		  StringBuilder sb = new StringBuilder();

      sb.AppendFormat("SELECT CASE WHEN ((COALESCE(object_id('{0}'), 0) > 0)",
                      FullTableNaming(dt));

      // A table with no foreign keys reduces to the table-existence test alone.
      foreach (Constraint cons in dt.Constraints)
      {
        ForeignKeyConstraint fcons = cons as ForeignKeyConstraint;
        if (fcons != null && fcons.Table == dt)
        {
          sb.AppendFormat(" AND (COALESCE(object_id('{0}'), 0) > 0)",
                          fcons.ConstraintName);
        }
      }
      sb.Append(") THEN 1 ELSE 0 END");

      cmdText = sb.ToString();
			return res;
		}

		/// <summary>
		/// Builds a script comparing the DataTable's column names with the database table's columns
		/// by name only, not by type.
		/// </summary>
		private IResult IsTableActual(DataTable dt, out string cmdText)
		{
			CResult res = CResult.New(Resource.GetIsTableActualCmdText, dt.TableName);

			StringBuilder sb = new StringBuilder();

			// The script returns a row 'ADD' if the DataTable has a column the database lacks and
			// 'DROP' if the database has an extra column; UNION removes duplicates, so at most two
			// rows come back and none means the table is current.
			sb.AppendLine("DECLARE @cl TABLE (c varchar(200))");
			foreach (DataColumn dc in dt.Columns)
			{
				sb.AppendLine("INSERT @cl VALUES('" + dc.ColumnName.Replace("'", "''") + "')");
			}

			sb.AppendLine("DECLARE @sc TABLE (c varchar(200))");
			// Columns starting with st_ are left out unless the DataTable has them, so stid and
			// similar columns do not count as extra. In LIKE, _ matches any single character.
			sb.AppendLine("INSERT INTO @sc SELECT name FROM syscolumns WHERE id=object_id('" + FullTableNaming(dt) + "') AND (name NOT LIKE 'st_%' OR name IN (SELECT c FROM @cl))");
			sb.AppendLine("SELECT DISTINCT 'ADD' FROM @cl WHERE c NOT IN (SELECT * FROM @sc)");
			sb.AppendLine("UNION SELECT DISTINCT 'DROP' FROM @sc WHERE c NOT IN (SELECT * FROM @cl)");
			
			cmdText = sb.ToString();
			return res;
		}

    #endregion definitions for tables and relations (install/uninstall)

    /// <summary>
    /// Sprawdza czy dane z tablicy były modyfikowane od wskazanego czasu.
    /// </summary>
    /// <param name="dp">Parameter collection</param>
    /// <param name="changed">Zmiana w DT od wskazanego czasu</param>
    /// <returns>Rezultat</returns>
    private IResult IsTableDataChanged(DALParameterCollection dp, out bool changed)
    {
      // Asks the database whether a table's data changed since a given time; changed stays false
      // on any error.
      CResult res = new CResult("IsTableDataChanged");
      changed = false;
      try
      {
        SqlConnection sqlConnection = SAConnection;

        using ( new SqlConnectionInTransClose( sqlConnection ) )
        {
          // Exactly two parameters, @DataTable and @DateTime, are required; a wrong count or names
          // throw, and the catch below turns that into a result error.
          if (dp == null || dp.Count != 2)
            throw new DALException("Niewłaściwa liczba parametrów");
          else
          {
            if (!dp.Contains("@DataTable") || !dp.Contains("@DateTime"))
              throw new DALPluginParameterIncorrectException(string.Join(",",
                                                                         new string[]
                                                                         {
                                                                           "@DataTable",
                                                                           "@DateTime"
                                                                         }));
          }

          SqlCommand sqlCommand = new SqlCommand(SpecialCommands.IsTableDataChanged, sqlConnection);
          sqlCommand.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;

          // If the parameters cannot be copied to the command, the method returns early; leaving
          // the using block still disposes the connection guard.
          if (!res.Check(DALParameterCollection.CreateParameters(dp, sqlCommand)))
          {
            return res;
          }
          TransactionHelper.SetupCommand(sqlCommand, false);
          object obj = sqlCommand.ExecuteScalar();
          // The scalar is parsed as text; a non-numeric value leaves val at 0, so only a positive
          // number sets changed.
          if (obj != null)
          {
            Int32 val;
            Int32.TryParse(obj.ToString(), out val);
            if (val > 0)
              changed = true;
          }
        }
      }
      catch (System.Exception e)
      {
        res.Add(e);
      }
      return res;
    }

	}
}
