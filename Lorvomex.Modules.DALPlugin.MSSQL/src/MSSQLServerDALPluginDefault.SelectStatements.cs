/*
 * Builds T-SQL text for Microsoft SQL Server from request objects, and runs a few administrative
 * checks for logins, database users and databases. The select-list, FROM-clause, condition, INSERT
 * and SET builders each return a fragment and do not run anything. AddCondition recurses through
 * condition trees. For large IN lists it calls PrepareSelectValuesFromAuxiliaryTable, which
 * immediately runs a script on SAConnection that fills a per-DbType table, then leaves a subquery
 * in the text. Those shared tables persist between calls until _DeleteAuxiliaryTables drops them.
 * The check methods catch every exception into the returned result instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Extensions;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
    /// <summary>
    /// DAL plugin for Microsoft SQL Server - default implementation
    /// </summary>
    public partial class MSSQLServerDALPluginDefault : MSSQLServerDALPluginBase, IDisposable
    {
        /// <summary>
        /// Counts sys.sql_logins rows with this name and a principal_id of 1. Only when there are
        /// none does it run a guarded CREATE USER ... FROM LOGIN. It returns true whenever that
        /// script was sent, even if the IF NOT EXISTS guard skipped the creation.
        /// </summary>
        private Boolean CreateSQLUser4Azure(String login)
        {
            // A null login becomes an empty string, and single quotes are doubled so the name
            // stays inside the string literal, e.g. a'b becomes a''b.
            String loginLiteral = (login ?? String.Empty).Replace("'", "''");
            // Closing brackets are doubled inside the bracketed identifier, e.g. a]b becomes
            // [a]]b].
            String loginIdentifier = "[" + (login ?? String.Empty).Replace("]", "]]") + "]";

            // The count query goes through this class's generic ExecuteDDLScript with true as the
            // first argument. The creation script below goes through the base overload with false.
            int count =

                this.ExecuteDDLScript<int>(true,
                    "SELECT COUNT(name) FROM sys.sql_logins WHERE name = '" + loginLiteral +
                    "' and principal_id = 1", null, true);

            if(count == 0)
            {
                base.ExecuteDDLScript(false,
                    "IF NOT EXISTS (SELECT [name] FROM sys.database_principals WHERE [name] = '" + loginLiteral +
                    "') BEGIN CREATE USER " + loginIdentifier + " FROM LOGIN " + loginIdentifier + " END", null);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Locally checking DB user existence
        /// </summary>
        /// <param name="dp">User name parameter for checking</param>
        /// <param name="isAlien">OUTPUT: Parameter is telling by true that '@UserName' is user from alien (other) database</param>
        /// <returns>Check request result</returns>
        private IResult CheckDBUser(DALParameterCollection dp, out Boolean isAlien)
        {
            // Any failure, including the parameter checks below, ends up in res. isAlien stays
            // false in those cases, so callers must inspect res before trusting the flag.
            CResult res = new CResult("CheckDBUser");
            isAlien = false;

            try
            {
                // The connection is wrapped in a using block, so the wrapper is disposed even when
                // parameter validation throws.
                SqlConnection conn = SAConnection;
                using (var cl = new SqlConnectionInTransClose(conn))
                {
                    // Exactly one parameter is accepted. A null collection or a wrong count
                    // throws, and the exception is caught below and returned in res.
                    if ((dp == null) || (dp.Count != 1)) //Check for right number of parameters
                        throw new DALException("Niewłaściwa liczba parametrów");

                    if (!dp.Contains("@UserName")) //Exactly parameter with specific name must be here
                        throw new DALPluginParameterIncorrectException("@UserName");

                    //Check for DB user existence
                    SqlCommand cmd = new SqlCommand(SpecialCommands.CheckDBUser, conn) { CommandTimeout = TimeoutScope.CurrentTimeoutSeconds };
                    // The result of binding the parameters is checked through res. On failure the
                    // method returns early with isAlien still false.
                    if (!((Boolean)res.Check(DALParameterCollection.CreateParameters(dp, cmd))))
                        return res;

                    TransactionHelper.SetupCommand(cmd, true);
                    object result = cmd.ExecuteScalar();

                    // No rows gives null, so isAlien stays false. A DBNull scalar renders as an
                    // empty string, fails TryParse and also gives false. A bit value of 1 arrives
                    // as a Boolean, renders as True and parses.
                    if (result != null)
                    {
                        Boolean val;
                        // isAlien becomes true only when the scalar text parses as the Boolean
                        // value true.
                        isAlien = Boolean.TryParse(result.ToString(), out val) && val;
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>Checking DB user existence in azure db</summary>
        private IResult CheckDBUserAzure(DALParameterCollection dp, out Boolean isAlien)
        {
            // Unlike CheckDBUser, this never sets isAlien to true. A user from another server is
            // reported as an exception inside the returned result.
            CResult res = new CResult("CheckDBUser");
            isAlien = false;

            try
            {
                // The server-level sid comes from sys.sql_logins and the database-level sid from
                // sys.database_principals. Both are matched by the same @UserName parameter, with
                // true and false respectively as the first argument.
                byte[] serverSid =
                    this.ExecuteDDLScript<byte[]>(true,
                        "SELECT sid FROM sys.sql_logins WHERE name = @UserName", dp, true);

                byte[] databaseSid =
                    this.ExecuteDDLScript<byte[]>(false,
                        "SELECT sid FROM sys.database_principals WHERE name = @UserName", dp, true);

                // A missing database principal (null sid) is not an error. Only a database user
                // whose sid differs from the login's sid is rejected.
                if(databaseSid != null && !databaseSid.ArrayEquals(serverSid))
                {
                    // The user name in the message is read from the PN_UserLogin entry of dp, not
                    // from @UserName.
                    throw new DALException(
                        "Użytkownik bazy danych '{0}' pochodzi z innej instancji serwera SQL",
                        ((DALParameter)dp[PN_UserLogin]).Value.ToString());
                }
            }
            catch(Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        /// <summary>
        /// Checking DB existence
        /// </summary>
        /// <param name="dp">Database name parameter for checking</param>
        /// <param name="exists">OUTPUT: Does database exists</param>
        /// <returns>Check request result</returns>
        private IResult CheckDBExists(DALParameterCollection dp, out Boolean exists)
        {
            // exists starts false and stays false on any failure, so res must be checked first.
            CResult res = new CResult("CheckDBExists");
            exists = false;

            try
            {
                SqlConnection conn = SAConnection;
                using (var cl = new SqlConnectionInTransClose(conn))
                {
                    if ((dp == null) || (dp.Count != 1)) //Check for right number of parameters
                        throw new DALException("Niewłaściwa liczba parametrów");

                    if (!dp.Contains("@DBName")) //Exactly parameter with specific name must be here
                        throw new DALPluginParameterIncorrectException("@DBName");

                    //Check for Database existence
                    SqlCommand cmd = new SqlCommand(EVRIVIKUtility.FormatString(SpecialCommands.GetServerDatabases), conn) { CommandTimeout = TimeoutScope.CurrentTimeoutSeconds };
                    TransactionHelper.SetupCommand(cmd, true); 
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Both sides are lowered before comparison, so Sales matches SALES. The
                        // scan stops at the first match.
                        String Name = ((DALParameter)dp["@DBName"]).Value.ToString().ToLower();
                        while (reader != null && reader.Read())
                        {
                            if (reader[0].ToString().ToLower() == Name)
                            {
                                exists = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }

            return res;
        }

        private String SelectVariables(DataTable dt, IDataParameterCollection parameters)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DbParameter dbp in parameters)
            {
                if (dbp.Direction == ParameterDirection.Output || dbp.Direction == ParameterDirection.InputOutput)
                {
                    if (sb.Length == 0)
                        sb.Append("SELECT");
                    else
                        sb.Append(",");
                    // SourceColumn is inserted as it stands, without ColumnNaming.
                    sb.AppendFormat(" {0} = {1}", dbp.ParameterName, dbp.SourceColumn);
                }
            }
            if (sb.Length > 0)
                sb.AppendFormat(" FROM {0} WHERE ({1} = IDENT_CURRENT('{0}'))", FullTableNaming(dt), ColumnNaming(dt.PrimaryKey[0].ColumnName));            
            return sb.ToString();
        }

        /// <summary>
        /// Declares every parameter regardless of direction, typed through GetDbTypeName from its
        /// DbType and Size. An empty collection yields an empty string.
        /// </summary>
        private String DeclareVariables(IDataParameterCollection parameters)
        {
            if (parameters.Count == 0) return String.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (DbParameter dbp in parameters)
            {
                if (sb.Length == 0)
                    sb.Append("DECLARE");
                else
                    sb.Append(",");
                sb.AppendFormat(" {0} {1}", dbp.ParameterName, GetDbTypeName(dbp.DbType, dbp.Size));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Sets each parameter to its current value rendered as a literal by FormatDbValue. The
        /// variable names line up with what DeclareVariables emits for the same collection, and an
        /// empty collection yields an empty string.
        /// </summary>
        private String AssignVariables(IDataParameterCollection parameters)
        {
            if (parameters.Count == 0) return String.Empty;
            StringBuilder sb = new StringBuilder();

            foreach (DbParameter dbp in parameters)
            {
                if (sb.Length == 0)
                    sb.Append("SELECT");
                else
                    sb.Append(",");
                // Each parameter's assignment is appended after the leading SELECT or a comma
                // (SET would take one variable only).
                sb.AppendFormat(" {0} = {1}", dbp.ParameterName, FormatDbValue(dbp.DbType, dbp.Value));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Make select command using data structure
        /// </summary>
        /// <param name="data">Internal request data</param>
        /// <returns>Created SQL select command</returns>
        protected virtual SqlCommand MakeSelectCmd(IDALInternalRequest data)
        {
            // The statement text comes from GetLastMakeSelectStmResult and the connection from
            // GetLastOpenedConnection. The select therefore reuses whatever was last built and
            // opened for this request, rather than building anything here.
            SqlCommand cmd = new SqlCommand(GetLastMakeSelectStmResult(data), GetLastOpenedConnection(data)) { CommandTimeout = TimeoutScope.CurrentTimeoutSeconds };
            cmd.Parameters.AddRange(ParametersReadCmd(data));
            TransactionHelper.SetupCommand(cmd, false);
            return cmd;
        }

        /// <summary>
        /// Passes a null table, which disables the per-table filter in the main overload.
        /// </summary>
        private Boolean AddCondition(StringBuilder sb, ICondition c, Boolean first, IDALInternalRequest req, Boolean bfullName)
        {
            return AddCondition(sb, c, first, null, req, bfullName);
        }

        /// <summary>
        /// Add condition
        /// </summary>
        private Boolean AddCondition(StringBuilder sb, ICondition c, Boolean first, DataTable dt, IDALInternalRequest req, Boolean fullName)
        {
            // Returns false when the condition was skipped before anything was appended: an empty
            // IN list, a blank filter, or a group in which no child returned true. Callers use the
            // result to decide whether the next condition still counts as first and so gets no
            // logical operator.
            Boolean ret;

            #region Check for valid array of parameters for IN and NOT IN operator
            // An empty collection is skipped because it would produce an invalid IN (). A value
            // that is null or not a collection passes here and is rejected further down.
            if ((c.Comparision == SSOperationType.In) || (c.Comparision == SSOperationType.NotIn))
            {
                ICollection coll = c.Value as ICollection;
                if ((coll != null) && (coll.Count == 0))
                {
                    return false;
                }
            }
            #endregion

            #region Check for filter string
            if ((c.Comparision == SSOperationType.Filter) && String.IsNullOrWhiteSpace(c.Value as String))
            {
                return false;
            }
            #endregion

            // The leading space separates this fragment from whatever text precedes it, including
            // the logical operator that follows.
            sb.Append(" ");
            ret = true;

            #region Skladanie warunku
            if (c.Conditions.Count == 0)
            {
                //Condition is "leaf" in expressions tree
                if (c.Column != null)
                {
                    // The table filter applies only to leaf conditions. A leaf from another table
                    // is passed over and reported as handled.
                    if (dt != null)
                    {
                        //When table param is used, process only conditions form that specified table
                        if (!c.Column.Table.TableName.Equals(dt.TableName))
                            return true;
                    }
                }
                else
                {
                    throw new DALException(Resource.ConditionWithoutSubconditionsAndColumn);
                }

                //Add logic operator
                if (!first)
                    sb.Append(SQLOperators.RemapLogic(c.LogicalOperator) + " ");

                // Add expression applied to this condition item
                // --------------------------------------------

                if (c.Comparision == SSOperationType.Any)
                {
                    // A Boolean value becomes 1=1 or 1=0. Any other value appends no expression.
                    if (c.Value is Boolean) // just for compability with old version
                    {
                        sb.Append((Boolean)(c.Value) ? "1=1" : "1=0");
                    }

                    return true;
                }

                string leftItem;
                // The left side is either a rendered expression or the column qualified by its
                // table alias.
                if (c.Expression != null)
                    leftItem = SqlExpressionToString(req, c.Expression, fullName);
                else
                    leftItem = TableAlias(req, c.Column.Table, fullName) + "." + ColumnNaming(c.Column.ColumnName);

                string op = SQLOperators.RemapOp(c.Comparision);
                sb.Append(leftItem + op);

                #region Add condition for IN or NOT IN operators

                if ((c.Comparision == SSOperationType.In) || (c.Comparision == SSOperationType.NotIn))
                {
                    ICollection coll = c.Value as ICollection;
                    if (coll == null)
                        throw new DALException(Resource.BadValueInCondition);

                    //add value(s) to the select command
                    sb.Append(" (");

                    // Lists of 101 or more values of a supported type become a subquery on an
                    // auxiliary table. Otherwise each value is written as a FormatDbValue literal
                    // using the column's type, e.g. three values give three literals joined by
                    // commas.
                    if (!PrepareSelectValuesFromAuxiliaryTable(coll, SCConvert.GetDbType(c.Column.DataType), c.Column.MaxLength, sb))
                    {
                        // first2 means "a value has already been written", so a comma goes before
                        // every value except the first.
                        Boolean first2 = false;
                        foreach (object val in coll)
                        {
                            if (first2)
                                sb.Append(",");
                            sb.Append(FormatDbValue(c.Column.DataType, val));
                            first2 = true;
                        }
                    }

                    sb.Append(") ");
                }
                #endregion
                #region Add condition for FILTER operator
                else if (c.Comparision == SSOperationType.Filter)
                {
                    // The filter text is inserted verbatim inside parentheses, without any
                    // quoting.
                    String filter = c.Value as String;
                    sb.Append(" (").Append(filter).Append(") ");
                }
                #endregion
                #region Add condition to the select command
                else if (c.Value is DataColumn)
                {
                    // zlozony warunek - kolumna z tabeli w warunku
                    DataColumn dataColumn = c.Value as DataColumn;
                    // Compares against another column instead of a literal, qualified by that
                    // column's table alias.
                    sb.Append(TableAlias(req, dataColumn.Table, fullName) + "." + ColumnNaming(dataColumn.ColumnName));
                }
                //When Equals operation is used with wildcards
                else if (c.Value is String &&
                         (SSOperationType.EqualsWithStartFilter == c.Comparision ||
                          SSOperationType.EqualsWithEndFilter == c.Comparision ||
                          SSOperationType.EqualsWithStartAndEndFilter == c.Comparision))
                {
                    String value1 = (String)c.Value;

                    //Escape wildcards
                    Boolean escaping = value1.IndexOfAny("@%_[]".ToCharArray()) >= 0;
                    if (escaping)
                    {
                        value1 = value1.Replace("@", "@@").
                            Replace("%", "@%").
                            Replace("_", "@_").
                            Replace("[", "@[").
                            Replace("]", "@]");
                    }

                    // Start filter appends a trailing %, so the condition matches values that
                    // begin with the text. End filter prepends %, and the combined filter does
                    // both, giving %text%.
                    if (SSOperationType.EqualsWithStartFilter == c.Comparision || SSOperationType.EqualsWithStartAndEndFilter == c.Comparision)
                        value1 += "%";

                    if (SSOperationType.EqualsWithEndFilter == c.Comparision || SSOperationType.EqualsWithStartAndEndFilter == c.Comparision)
                        value1 = "%" + value1;

                    sb.Append(FormatDbValue(c.Column.DataType, value1));

                    // ESCAPE '@' is added only when the value contained a special character.
                    // Values without special characters need no escape clause.
                    if (escaping)
                        sb.Append(" ESCAPE '@'");
                }
                else
                {
                    sb.Append(FormatDbValue(c.Column.DataType, c.Value));
                }

                //Add escape option if specified
                if (c.Comparision == SSOperationType.Like || c.Comparision == SSOperationType.NotLike)
                {
                    // An explicit escape character is applied only with LIKE or NOT LIKE, and any
                    // quote in it is doubled.
                    if (c.Escape != null && c.Escape != String.Empty) sb.Append(" ESCAPE '" + c.Escape.Replace("'", "''") + "'");
                }

                // This check runs after the text has been appended, so the builder already holds a
                // partial condition when the exception propagates.
                if (c.Comparision != SSOperationType.Like && c.Comparision != SSOperationType.NotLike && c.Escape != null && c.Escape != String.Empty)
                    throw new DALException("Niepustą właściwość ESCAPE można stosować tylko z operatorami LIKE oraz NOTLIKE");

                #endregion
            }
            else
            {
                //Condition has one or more sub-conditions
                if (first)
                    sb.Append("( ");
                else
                    sb.Append(SQLOperators.RemapLogic(c.LogicalOperator) + "( ");

                //Process sub-conditions
                Boolean ret2 = true;
                // ret2 stays true until a child returns true, and it is passed as that child's
                // first flag. Example: children [empty IN, a=1, b=2] give no operator before a=1,
                // an operator before b=2, and ret=true.
                ret = false;
                foreach (ICondition ic in c.Conditions)
                {
                    // Children go through the overload without a table, so the per-table filter is
                    // not applied inside groups.
                    if (AddCondition(sb, ic, ret2, req, fullName) && ret2)
                        ret2 = false;
                }

                // If every child was skipped, an empty ( ) is still in the text but false is
                // returned.
                ret = !ret2;

                sb.Append(" ) ");
            }
            #endregion
            return ret;
        }
        /// <summary>
        /// Resolves the inner value first: a nested expression recursively, a column as
        /// alias.column, or anything else as a literal formatted by its runtime type (string when
        /// null). The result is then wrapped according to expr.Type.
        /// </summary>
        public virtual String SqlExpressionToString(IDALInternalRequest req, IExpression expr, Boolean fullName)
        {
            String exprValue;
            if (expr.Value is IExpression)
                exprValue = SqlExpressionToString(req, expr.Value as IExpression, fullName);
            else if (expr.Value is DataColumn)
            {
                exprValue = TableAlias(req, ((DataColumn)expr.Value).Table, fullName) + "." +
                            ColumnNaming(((DataColumn)expr.Value).ColumnName);
            }
            else
                exprValue = FormatDbValue(expr.Value != null ? expr.Value.GetType() : typeof(string), expr.Value);

            switch (expr.Type)
            {
                case ExpressionType.Replace:
                    if (expr.Parameters == null || expr.Parameters.Length != 2)
                        throw new DALException("Nieprawidłowa liczba parametrów dla wyrażenia REPLACE");
                    if (String.IsNullOrEmpty(expr.Parameters[0].ToString()))
                        throw new DALException("Nieprawidłowa wartość parametru \"pattern\" dla wyrażenia REPLACE");
                    if (expr.Parameters[1] == null)
                        throw new DALException("Nieprawidłowa wartość parametru \"replacement\" dla wyrażenia REPLACE");

                    // Pattern and replacement are quoted with their single quotes doubled.
                    // Example: parameters "-" and "" on a column give REPLACE(<alias>.<column>,
                    // '-', '').
                    return String.Format("REPLACE({0}, '{1}', '{2}')", exprValue,
                        expr.Parameters[0].ToString().Replace("'", "''"),
                        expr.Parameters[1].ToString().Replace("'", "''"));
                case ExpressionType.FlagCheck:
                    if (expr.Parameters == null || expr.Parameters.Length != 1)
                        throw new DALException("Nieprawidłowa ilość parametrów dla wyrażenia sprawdzającego flagi");
                    // The flag parameter is inserted through its ToString without quoting, e.g. 4
                    // gives (<value> & 4).
                    return String.Format("({0} & {1})", exprValue, expr.Parameters[0]);
                default:
                    throw new DALException("Nieznany typ wyrażenia");
            }
        }

        /// <summary>
        /// Returns false, so the caller writes literals, for types outside m_AuxiliaryTablesTypes
        /// or for fewer than 101 values: 100 values stay literal and 101 use the table. On true,
        /// outSB receives a subquery selecting this call's rows.
        /// </summary>
        private Boolean PrepareSelectValuesFromAuxiliaryTable(ICollection coll, DbType type, int len, StringBuilder outSB)
        {
            if (!m_AuxiliaryTablesTypes.Contains(type) || coll.Count < 101)
                return false;
            
            StringBuilder cmd = new StringBuilder();

            //for series of values which exceed some defined count, 
            //temporary table is create with these values, instead of adding huge IN clause
            if (type == DbType.String)
                len = 4000;     //auxiliary table using nvarchar with 4000 chars maximum length

            // One table per DbType under SqlNameSpace is shared by all calls. Rows from different
            // calls are told apart by the Guid column.
            String tableName = String.Format("{0}.DALPlugin_{1}", SqlNameSpace, type.ToString());
            cmd.AppendFormat("IF OBJECT_ID({0}) IS NULL\r\n", FormatDbValue(DbType.String, tableName));
            cmd.Append("BEGIN\r\n");
            cmd.AppendFormat("CREATE TABLE {0} ( Guid uniqueidentifier NOT NULL, Val {1} NOT NULL, Added datetime DEFAULT GETDATE(), PRIMARY KEY CLUSTERED (Guid,Val) )\r\n", tableName, GetDbTypeName(type, len));
            cmd.AppendFormat("CREATE INDEX IX_GUID ON {0} (Guid)\r\n", tableName);
            cmd.Append("END\r\n");
            // Each use purges rows added more than 15 minutes earlier. A query must therefore
            // consume its rows before a later call can clean them out.
            cmd.AppendFormat("DELETE FROM {0} WHERE DATEADD(minute, 15, Added) < GETDATE()\r\n", tableName);

            // A fresh Guid per call keeps this list's rows separate from concurrent lists in the
            // same table.
            String uid = FormatDbValue(DbType.Guid, Guid.NewGuid());
            List<String> vals = new List<String>();
            foreach (object itemval in coll)
            {
                // Duplicates are dropped by comparing their formatted text, because the (Guid,
                // Val) primary key would reject a second identical value. Example: 5, 5, 7 produce
                // two INSERTs.
                String formattedVal = FormatDbValue(type, itemval);
                if (!vals.Contains(formattedVal))
                {
                    vals.Add(formattedVal);
                    cmd.AppendFormat("INSERT INTO {0} (Guid,Val) VALUES({1},{2})\r\n", tableName, uid, formattedVal);
                }
            }
            // The script runs on SAConnection and the connection is closed in finally. A failure
            // propagates up to the condition builder.
            SqlConnection conn = SAConnection;
            try
            {
                SqlCommand selcmd = new SqlCommand(cmd.ToString(), conn) { CommandTimeout = TimeoutScope.CurrentTimeoutSeconds };
                TransactionHelper.SetupCommand(selcmd, true);
                selcmd.ExecuteNonQuery();
            }
            finally
            {
                CloseConnection(conn);
            }

            outSB.AppendFormat("SELECT Val FROM {0} WHERE Guid={1}", tableName, uid);
            return true;
        }

        private void _DeleteAuxiliaryTables()
        {
            StringBuilder cmd = new StringBuilder();
            // Builds one batch that drops every auxiliary table type that currently exists.
            foreach (DbType type in m_AuxiliaryTablesTypes)
            {
                String Name = String.Format("{0}.DALPlugin_{1}", SqlNameSpace, type.ToString());
                cmd.AppendFormat("IF OBJECT_ID({0}) IS NOT NULL\r\n", FormatDbValue(DbType.String, Name));
                cmd.AppendFormat("DROP TABLE {0}\r\n", Name);
            }

            SqlConnection conn = SAConnection;
            try
            {
                var selcmd = new SqlCommand(cmd.ToString(), conn) { CommandTimeout = TimeoutScope.CurrentTimeoutSeconds };
                TransactionHelper.SetupCommand(selcmd, true);

                selcmd.ExecuteNonQuery();
            }
            finally
            {
                CloseConnection(conn);
            }
        }
        private IResult DeleteAuxiliaryTables()
        {
            // Wraps the drop so that any failure is returned in the result instead of thrown.
            var res = CResult.New("EVRIVIKReservedCommand.DeleteAuxiliaryTables");

            try { _DeleteAuxiliaryTables(); }
            catch (Exception ex) { res.Add(ex); }

            return res;
        }

        private List<IResultColumn> _makeSelectItemList(IDALInternalRequest data)
        {
            DataTable dt = data.ActReference;
            List<IResultColumn> itemList = new List<IResultColumn>();
            List<DataColumn> MyPrimKey = new List<DataColumn>();

            // With a known table and no explicit items, every table column is selected in column
            // order.
            if ((dt != null) && (data.SelectItem.Count == 0))
            {
                MyPrimKey.AddRange(dt.PrimaryKey);

                foreach (DataColumn col in dt.Columns)
                {
                    int i = 0;
                    // Removes every key column with this name. The index advances only when
                    // nothing was removed, so consecutive matches are not skipped.
                    while (i < MyPrimKey.Count)
                    {
                        if (MyPrimKey[i].ColumnName == col.ColumnName)
                            MyPrimKey.RemoveAt(i);
                        else
                            i++;
                    }
                    
                    itemList.Add(new CResultColumn(col));
                }

                // Key columns whose names match no table column are appended after the regular
                // columns.
                if (MyPrimKey.Count > 0)
                {
                    foreach (DataColumn col in MyPrimKey)
                        itemList.Add(new CResultColumn(col));
                }
            }
            else if (data.SelectItem.Count > 0)
            {
                // Explicit items are flattened in the enumeration order of the SelectItem
                // dictionary.
                foreach (List<IResultColumn> l in data.SelectItem.Values)
                {
                    foreach (IResultColumn rcol in l)
                    {
                        itemList.Add(rcol);
                    }
                }
            }
            else
                // Nie określono kolumn, a tabela jest też nieznana
                throw new DALException(Resource.EmptyColumnList);

            return itemList;
        }
        
        private StringBuilder PrepareSelectItem(IDALInternalRequest data)
        {
            // ReSharper disable once UnusedVariable
            DataTable dt = data.ActReference;

            StringBuilder sb = new StringBuilder();
            // first means "a column has been written", so a comma goes before each later column.
            bool first = false;
            bool closeBrace = false;

            List<IResultColumn> itemList = _makeSelectItemList(data);

            // Utworz zapytanie z zamapowaniem kolumn
            // --------------------------------------
            sb.Append("SELECT ");

            if ((data.ResultModifier & ResultSetModifiers.Distinct) == ResultSetModifiers.Distinct)
                sb.Append("DISTINCT ");

            // TOP is added only for a positive RowsToRetrieve, so zero or a negative value returns
            // all rows.
            if (data.RowsToRetrieve > 0)
                sb.Append("TOP " + data.RowsToRetrieve + " ");

            foreach (IResultColumn col in itemList)
            {
                if (!col.SelectVisible) continue;

                // When any aggregate is requested, image and ntext columns are dropped from the
                // list, whether or not they are aggregated themselves.
                if (data.Aggregate.Count > 0)
                {
                    String dbTypeName = TypesRemaper.Remap(col.Column);
                    if (dbTypeName == "image" || dbTypeName == "ntext") continue; //Ignoring sum/min/max requests
                }

                if (first)
                    sb.Append(",");

                IAggregate aggregate = null;

                SortedDictionary<String, IAggregate> tmpDict;
                // Aggregates are looked up by table alias, then by the upper-invariant column
                // name.
                if (data.Aggregate.TryGetValue(TableAlias(data, col.Table), out tmpDict) &&
                     tmpDict.TryGetValue(col.Column.ColumnName.ToUpperInvariant(), out aggregate))
                {
                    //SQL COUNT is a special case. It allows COUNT(*) syntax only.
                    //To make life easier, we assume that column with Key would never match Count() parameter.
                    //So if names and type of aggregated column matches Key,do not use aggregate method at all.
                    //If it's count and types doesn't match, use COUNT(*).
                    if (aggregate.AgType == AggregateType.count && aggregate.AggregatedColumn.DataType.Equals(typeof(Guid)))
                    {
                        // A count on a Guid column that would be the first item is written as the
                        // aggregate name with (*), and break then ends the whole select list. If a
                        // column was already written, it falls through to the normal aggregate
                        // form.
                        if (!first)
                        {
                            sb.Append(SQLOperators.RemapAggr(aggregate.AgType) + "(*)");
                            break;
                        }
                    }

                    // The aggregate opens its parenthesis, with DISTINCT inside when requested.
                    // closeBrace makes sure it is closed right after the column.
                    sb.Append(SQLOperators.RemapAggr(aggregate.AgType) + (aggregate.Distinct ? "(DISTINCT " : "("));
                    closeBrace = true;
                }

                if (col.Table != null)
                    sb.Append(TableAlias(data, col.Table) + "." + ColumnNaming(col.Column.ColumnName));

                if (closeBrace)
                {
                    sb.Append(")");
                    closeBrace = false;
                }


                // A column without a table and with an alias is written as NULL AS alias. Without
                // an alias, nothing is written for it.
                if (col.Table == null)
                {
                    // Specjalne kolumny - nie z tabeli
                    if (!String.IsNullOrEmpty(col.Alias))
                    {
                        // Kolumna Specjalna - wpisuje NULL
                        sb.Append("NULL AS " + SQLICoder.ci(col.Alias));
                    }
                }
                else
                {
                    // Dodaj alias kolumny
                    if (!String.IsNullOrEmpty(col.Alias)) // nie bierzemy pod uwage, ze jest to wynik agregacji
                    {
                        // An alias is written only when the column is aggregated or the alias
                        // differs from the column name, e.g. Name aliased as Name gets no AS.
                        if ((aggregate != null) || (!col.Alias.Equals(col.Column.ColumnName)))
                            sb.Append(" AS " + SQLICoder.ci(col.Alias));
                    }
                    else
                    if ( aggregate != null )
                    {
                        // An aggregated column without an alias gets a name from
                        // DALFExec.GetAggregateColumnName, so the result column is still named.
                        sb.Append(" AS " + ColumnNaming(DALFExec.GetAggregateColumnName(aggregate)));
                    }
                }

                first = true;
            }

            return sb;
        }

        /// <summary>
        /// Writes the column list in InsertItems order. PrepareInsertValues walks the same
        /// collection, so column and value positions line up.
        /// </summary>
        private StringBuilder PrepareInsert(IDALInternalRequest data)
        {
            StringBuilder sb = new StringBuilder();

            bool first = true;

            sb.Append(" ( ");
            foreach (IInsertItem item in data.InsertItems)
            {
                if (first)
                    first = false;
                else
                    sb.Append(',');

                sb.Append(ColumnNaming(item.Column.ColumnName));
            }
            sb.Append(" ) ");

            return sb;
        }

        private StringBuilder PrepareInsertValues(IDALInternalRequest data)
        {
            StringBuilder sb = new StringBuilder();

            bool first = true;

            foreach (IInsertItem item in data.InsertItems)
            {
                if (first)
                    first = false;
                else
                    sb.Append(',');

                // Only a value whose exact type is DataColumn becomes a column reference. Null,
                // DBNull and everything else are formatted as literals using the target column's
                // type.
                if ((item.SetValue != null) &&
                    (item.SetValue != DBNull.Value) &&
                    (item.SetValue.GetType() == typeof(DataColumn)))
                {
                    DataColumn dt = (DataColumn)item.SetValue;
                    sb.Append(TableAlias(data, dt.Table, true) + "." + ColumnNaming(dt.ColumnName));
                }
                else
                {
                    sb.Append(FormatDbValue(item.Column.DataType, item.SetValue));
                }
            }

            return sb;
        }

        private StringBuilder PrepareSet(IDALInternalRequest data)
        {
            StringBuilder sb = new StringBuilder();

            bool first = true;

            sb.Append(" SET ");
            foreach (IUpdateItem item in data.UpdateItems)
            {
                if (first)
                    first = false;
                else
                    sb.Append(',');

                // Each assignment targets alias.column with the full alias form, separated by
                // commas after the leading SET.
                sb.Append(TableAlias(data, item.Column.Table, true) + "." + ColumnNaming(item.Column.ColumnName) + '=');

                //Apply item value
                if ((item.SetValue != null) &&
                    (item.SetValue != DBNull.Value) &&
                    (item.SetValue.GetType() == typeof(DataColumn)))
                {
                    DataColumn dt = (DataColumn)item.SetValue;
                    sb.Append(TableAlias(data, dt.Table, true) + "." + ColumnNaming(dt.ColumnName));
                }
                else
                {
                    sb.Append(FormatDbValue(item.Column.DataType, item.SetValue));
                }
            }

            return sb;
        }

        private StringBuilder PrepareFrom(IDALInternalRequest data, List<DataTable> tblList)
        {
            StringBuilder sb = new StringBuilder();

            bool first = false;

            // Throws only when there are neither tables nor joins.
            if ((tblList.Count <= 0) && data.Fk.Count <= 0)
                throw new DALException(Resource.EmptyTableList);

            // Utworz zapytanie do Bazy Danych
            // Z podzialem na ewentualne warunki dla relacji (SqlWhere)
            // -------------------------------
            sb.Append(" FROM ");

            #region Preparing "From" for each relations

            // af serves as a set of aliases already written; its values are always null.
            SortedDictionary<String, DataTable> af = new SortedDictionary<string, DataTable>();
            foreach (IJoinCriteria fk in data.Fk)
            {
                // A parent table is written only the first time its alias appears. Example: joins
                // A to B and A to C give A as a JOIN B ... JOIN C, with A written once.
                if(!af.ContainsKey(TableAlias(data, fk.ParentTable)))
                {
                    // The separator flag is set after every join, so a new parent table that
                    // follows any join gets a comma.
                    if (first)
                        sb.Append(",");

                    sb.Append(FullTableNaming(fk.ParentTable) + " as " + TableAlias(data, fk.ParentTable));

                    af.Add(TableAlias(data, fk.ParentTable), null);
                }

                sb.Append(" ");

                // LeftInner maps to INNER JOIN. Any join type not listed throws.
                switch (fk.JoinType)
                {
                    case SSJoinType.Cross:
                        sb.Append("CROSS ");
                        break;

                    case SSJoinType.LeftInner:
                        sb.Append("INNER ");
                        break;

                    case SSJoinType.LeftOuter:
                        sb.Append("LEFT OUTER ");
                        break;

                    case SSJoinType.RightOuter:
                        sb.Append("RIGHT OUTER ");
                        break;

                    default:
                        throw new DALException(Resource.UnknownJoinType);
                }

                // The child table is always written in the JOIN, but it is recorded in af only if
                // its alias is new.
                sb.Append("JOIN " + FullTableNaming(fk.ChildTable) + " as " + TableAlias(data, fk.ChildTable));

                if(!af.ContainsKey(TableAlias(data, fk.ChildTable)))
                    af.Add(TableAlias(data, fk.ChildTable), null);

                first = true;

                if (fk.JoinType != SSJoinType.Cross)
                {
                    sb.Append(" ON (");

                    bool first2 = false;
                    // Child and parent columns are paired by index, and the count is taken from
                    // ChildColumns. Pairs are joined with the JoinOnLogic operator.
                    for (int i = 0; i < fk.ChildColumns.Length; i++)
                    {
                        if (first2)
                        {
                            sb.Append(" ");
                            sb.Append(SQLOperators.RemapLogic(fk.JoinOnLogic));
                            sb.Append(" ");
                        }

                        sb.Append(TableAlias(data, fk.ChildColumns[i].Table) +
                                        "." + ColumnNaming(fk.ChildColumns[i].ColumnName) +
                                        "=" + TableAlias(data, fk.ParentColumns[i].Table) + "." +
                                        ColumnNaming(fk.ParentColumns[i].ColumnName));
                        first2 = true;
                    }
                    // Extra join conditions follow the column pairs. If there are no pairs, the
                    // first condition is treated as first and gets no operator; short names are
                    // used here.
                    foreach (ICondition c in fk.Conditions)
                    {
                        AddCondition(sb, c, !first2, data, false);
                        first2 = true;
                    }

                    sb.Append(") ");
                }
            }
            #endregion
            #region Preparing "From" for each not handled table relations

            // Tables that appear in no join are appended comma-separated, each with its alias.
            foreach (DataTable dt in tblList)
            {
                if (!af.ContainsKey(TableAlias(data, dt)))
                {
                    if (first)
                        sb.Append(",");

                    first = true;

                    sb.Append(FullTableNaming(dt) + " as " + TableAlias(data, dt));
                    af.Add(TableAlias(data, dt), null);
                }
            }
            #endregion
            return sb;
        }
    }
}
