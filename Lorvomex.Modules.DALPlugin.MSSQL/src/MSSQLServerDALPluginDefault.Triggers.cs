/*
 * Builds T-SQL text for an MS SQL data-access plugin: SELECT and UPDATE statements from a
 * request's select items, conditions, grouping and ordering, and trigger scripts for history
 * tables and for per-table IOD triggers. MakeSelectStm first derives the table list, then asks
 * separate builders for the SELECT, FROM, WHERE, GROUP BY and ORDER BY fragments and joins only
 * the non-empty ones. History triggers come from filling TriggersResources templates with column
 * lists from MakeColumnSet and with a FROM clause made by reusing the select builder on a
 * synthetic self-join request. The Create/Drop wrappers return an IResult and pass the SQL out
 * through an out parameter, while the IOD methods run their commands directly on SAConnection and
 * close it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using System.Text;
using System.Linq;
using System.Transactions;
using Lorvomex.Common.Resources;
using System.Collections;
using Lorvomex.Common.Application;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
    #region MSSQLServerDALPluginDefault
    /// <summary>
    /// This class encapsulates the set of operations to perform to microsoft SQL database
    /// </summary>
    public partial class MSSQLServerDALPluginDefault : MSSQLServerDALPluginBase, IDisposable
    {
        #region where,from,orderby statement making
        /// <summary>
        /// Each condition in AddsCond is handed to AddCondition, which writes into a builder that
        /// has no keyword. The flag each call returns is stored in valid, and its negation is
        /// passed as the flag of the next call. bfullName is passed through unchanged. The result
        /// is either " WHERE " followed by the conditions, or an empty builder.
        /// </summary>
        private StringBuilder PrepareWhere(IDALInternalRequest data, bool bfullName)
        {
            StringBuilder whereItem = new StringBuilder();
            StringBuilder whereItemNoKeyWord = new StringBuilder();
            bool valid = false;
            // A read request is one that has a reference table, has conditions, and whose command
            // is none of the three reserved update, delete or insert names. Only reads use the
            // AddCondition overload that also takes ActReference.
            if (data.ActReference != null && data.AddsCond != null && data.Command != "EVRIVIKReservedCommandUpdate" && data.Command != "EVRIVIKReservedCommandDelete" && data.Command != "EVRIVIKReservedCommandInsert")
            {//read command
                foreach (ICondition cond in data.AddsCond)
                {
                    valid = AddCondition(whereItemNoKeyWord, cond, !valid, data.ActReference, data, bfullName);
                }
            }
            else
            {//oter commands
                if (data.AddsCond != null)
                {
                    foreach (ICondition cond in data.AddsCond)
                    {
                        valid = AddCondition(whereItemNoKeyWord, cond, !valid, data, bfullName);
                    }
                }
            }
            // Only the flag returned by the last AddCondition call decides whether the keyword and
            // the collected text are used.
            if (valid)
            {
                whereItem.Append(" WHERE ");
                whereItem.Append(whereItemNoKeyWord.ToString());
            }

            valid = false;
            //jest dodavany where tylko dla czytania, trzeba szybko sprawdzic czy jest warunek z jakims warunkiem na koncu, bo jak nie to trzeba go usunac - startwitch nie pomaga bo nie usuwa tego gdzie sa spacji
            if (whereItem.Length <= (" WHERE ".Length + 2))
            {
                // A fragment no longer than " WHERE " plus two characters is treated as having no
                // real condition and is cleared. For example " WHERE ()" is 9 characters, which is
                // not more than 7 + 2, so it is emptied.
                whereItem.Length = 0;
            }

            return whereItem;
        }

        /// <summary>
        /// Throws EmptyTableList when the request has neither tables nor join criteria. Otherwise
        /// each ordered column becomes alias.column followed by ASC or DESC, and the entries are
        /// separated by ", ".
        /// </summary>
        private StringBuilder PrepareOrder(IDALInternalRequest data, List<DataTable> tblList)
        {
            StringBuilder orderItem = new StringBuilder();
            if (tblList.Count <= 0 && data.Fk.Count <= 0)
            {
                throw new DALException(Resource.EmptyTableList);
            }
            foreach (IOrderedCol order in data.Order)
            {
                if (orderItem.Length > 0)
                {
                    orderItem.Append(", ");
                }
                orderItem.Append(TableAlias(data, order.Table) + "." + ColumnNaming(order.Column.ColumnName) + ((order.Order == SSOrder.Ascending) ? "ASC" : "DESC"));
            }
            // The keyword is added only when at least one column was written. An empty Order list
            // therefore gives an empty builder, and MakeSelectStm skips it because its length is
            // not greater than " ORDER BY ".
            if (orderItem.Length > 0)
                orderItem.Insert(0, " ORDER BY ");
            return orderItem;
        }

        /// <summary>
        /// Without a reference table, every alias in Grouping and every column listed under it is
        /// written as [alias].column. With a reference table, only the list stored under that
        /// table's alias is used, and no type filter applies. The valid flag only controls the " ,"
        /// separator, so every entry after the first gets one.
        /// </summary>
        private StringBuilder MakeGroup(IDALInternalRequest data, List<DataTable> tblList)
        {
            StringBuilder group = new StringBuilder();
            bool valid = false;
            if (data.ActReference == null)
            {
                if (tblList.Count > 0 || data.Fk.Count > 0)
                {
                    foreach (string key in data.Grouping.Keys)
                    {
                        foreach (IGrouppingColumn gCol in data.Grouping[key])
                        {
                            // Columns whose remapped SQL type is image or ntext are left out of
                            // GROUP BY. They still appear in the select list.
                            string columnType = TypesRemaper.Remap(gCol.Column);
                            if (columnType != "image" && columnType != "ntext")
                            {//dla tych typow nie mozna robic groupowania, pozostawione selecty 
                                if (valid)
                                {
                                    group.Append(" ,");
                                    valid = false;
                                }
                                group.Append("[" + key + "]" + "." + ColumnNaming(gCol.Column.ColumnName));
                                valid = true;
                            }
                        }

                    }
                }
                else
                {
                    // Reached only when there is no reference table and there are no tables or
                    // join criteria to group over.
                    throw new DALException(Resource.EmptyTableList);
                }
            }
            else
            {//insert,update,delete commands - dont make group for that commands
                List<IGrouppingColumn> outList = null;
                // When the reference table's alias has no grouping entry, TryGetValue returns
                // false and the builder stays empty, so no GROUP BY is emitted.
                if (data.Grouping.TryGetValue(TableAlias(data, data.ActReference), out outList))
                {
                    foreach (IGrouppingColumn gCol in outList)
                    {
                        if (valid)
                        {
                            group.Append(" ,");
                            valid = false;
                        }
                        group.Append(TableAlias(data, data.ActReference) + "." + ColumnNaming(gCol.Column.ColumnName));
                        valid = true;
                    }
                }
            }
            if (group.Length > 0)
            {
                group.Insert(0, " GROUP BY ");
            }
            return group;
        }
        #endregion

        /// <summary>
        /// The table list is computed first, and it can throw EmptyColumnList before any fragment
        /// is built. Each clause is then produced separately and appended in SQL order: SELECT,
        /// FROM, WHERE, GROUP BY, ORDER BY. WHERE and ORDER BY are appended only when they hold
        /// more than their bare keyword.
        /// </summary>
        public override string MakeSelectStm(IDALInternalRequest data)
        {
            List<DataTable> tableList = _getTableList(data);

            StringBuilder cmdItem = new StringBuilder();
            StringBuilder selectItem = PrepareSelectItem(data);
            StringBuilder fromItem = PrepareFrom(data, tableList);
            StringBuilder whereItem = PrepareWhere(data, false);
            StringBuilder group = MakeGroup(data, tableList);
            StringBuilder orderItem = PrepareOrder(data, tableList);

            cmdItem.Append(selectItem.ToString());
            cmdItem.Append(fromItem.ToString());
            //where przygotowuje sie poprzez AddCondition, gdy where jest pusty to tam use nic nie dodaje, wiec mozna sprawdzic 
            //czy cos tam jest czy nie, jesli widnieje sam WHERE jest z tym potem problem chociazby duplikacja where 
            //(zdarza sie gdy Update/Delete tez nie zawsze niestety, wiec warto dodac warunek).
            if (whereItem.Length > " WHERE ".Length)
            {
                cmdItem.Append(whereItem.ToString());
            }
            if (group.Length > 0)
            {
                cmdItem.Append(group.ToString());
            }
            if (orderItem.Length > " ORDER BY ".Length)
            {
                cmdItem.Append(orderItem.ToString());
            }
            return cmdItem.ToString();
        }

        /// <summary>
        /// Reads and deletes that carry a reference table use only that table. For other requests,
        /// the aliases of all join child tables are collected first. Each select-item list then
        /// contributes the table of its first column, unless that table's alias is one of those
        /// join children. Example: select items on tables A and B, with B a join child, give a list
        /// with A only.
        /// </summary>
        private List<DataTable> _getTableList(IDALInternalRequest data)
        {
            DataTable actRef = data.ActReference;
            List<DataTable> tableList = new List<DataTable>();
            if (actRef != null && data.Command != "EVRIVIKReservedCommandUpdate" && data.Command != "EVRIVIKReservedCommandInsert")
            {//read,delete
                tableList.Add(actRef);
            }
            else
            {//other command
                if (data.SelectItem.Count > 0)
                {
                    // The dictionary is used only as a set of aliases; its values stay null.
                    SortedDictionary<string, DataTable> selectTables = new SortedDictionary<string, DataTable>();  //foreign key tables
                    foreach (IJoinCriteria fk in data.Fk)
                    {
                        if (!selectTables.ContainsKey(TableAlias(data, fk.ChildTable)))
                        {
                            selectTables.Add(TableAlias(data, fk.ChildTable), null);
                        }
                    }
                    foreach (List<IResultColumn> columns in data.SelectItem.Values)
                    {
                        if (columns.Count > 0)
                        {
                            if (columns[0].Table != null)
                            {
                                // Each select-item list is represented by the table of its first
                                // column. Lists that are empty, or whose first column has no
                                // table, add nothing.
                                if (!selectTables.ContainsKey(TableAlias(data, columns[0].Table)))
                                    tableList.Add(columns[0].Table);
                            }
                        }
                    }
                }
                else
                {
                    // An insert with no select items yields an empty table list. Every other
                    // command in this branch throws instead.
                    if (data.Command != "EVRIVIKReservedCommandInsert")
                    {
                        throw new DALException(Resource.EmptyColumnList);
                    }
                }
            }
            return tableList;
        }
        #region others select method
        private SqlParameter[] ParametersReadCmd(IDALInternalRequest data)
        {
            // Returns an empty parameter array.
            List<SqlParameter> pars = new List<SqlParameter>();
            return pars.ToArray(); ;
        }
        #endregion
        #region save command
        protected virtual SqlCommand MakeInsertCmd(IDALInternalRequest data)
        {
            // Returns null here; the method is virtual so a subclass can supply an insert command.
            return null;
        }

        protected virtual SqlCommand MakeDeleteCmd(IDALInternalRequest data)
        {
            // Returns null here; the method is virtual so a subclass can supply a delete command.
            return null;
        }


        protected virtual SqlCommand MakeUpdateCmd(IDALInternalRequest data)
        {
            // Returns null here; the method is virtual so a subclass can supply an update command.
            return null;
        }

        private SqlParameter[] ParametersSaveCmd(IDALInternalRequest data, int parCount)
        {
            List<SqlParameter> pars = new List<SqlParameter>();
            // Parameters are built only when the DataSet holds exactly one table with exactly one
            // row. Any other shape returns an empty array.
            if (data.DataSet.Tables.Count != 1)
            {
                return pars.ToArray();
            }
            if (data.DataSet.Tables[0].Rows.Count != 1)
            {
                return pars.ToArray();
            }
            // The values are read from the first row of ActReference, not from the DataSet table
            // checked above.
            DataRow row = data.ActReference.Rows[0];
            foreach (DataColumn col in data.ActReference.Columns)
            {
                object value = row[col];
                // DBNull.Value is an object reference, so columns holding database nulls still get
                // a parameter. Only a C# null is skipped. Each parameter is named "@" plus the
                // ColumnNaming form of the column name.
                if (!object.ReferenceEquals(value, null))
                {
                    pars.Add(new SqlParameter("@" + ColumnNaming(col.ColumnName), value));
                }
            }
            return pars.ToArray();
        }
        #endregion

        /// <summary>
        /// Combines the UPDATE ... SET text from PrepareUpdateItem with the WHERE fragment from
        /// PrepareWhere. The WHERE part is appended only when it holds more than the bare keyword.
        /// </summary>
        protected virtual string MakeUpdateStm(IDALInternalRequest data)
        {
            StringBuilder cmdItem = new StringBuilder();
            StringBuilder updateItem = PrepareUpdateItem(data);
            StringBuilder whereItem = PrepareWhere(data, false);
            cmdItem.Append(updateItem.ToString());
            if (whereItem.Length > " WHERE ".Length)
            {
                cmdItem.Append(whereItem.ToString());
            }
            return cmdItem.ToString();
        }


        /// <summary>
        /// Each non-empty select-item list adds its table, taken from the first column, after "
        /// UPDATE ", and adds its items as column=value pairs to a separate SET builder. The SET
        /// builder is appended after all tables. Throws EmptyColumnList when there are no select
        /// items.
        /// </summary>
        private StringBuilder PrepareUpdateItem(IDALInternalRequest data)
        {
            StringBuilder updateItem = new StringBuilder();
            StringBuilder setItem = new StringBuilder();
            bool valid = false;
            if (data.SelectItem.Count > 0)
            {
                updateItem.Append(" UPDATE ");
                foreach (List<IResultColumn> columns in data.SelectItem.Values)
                {
                    if (columns.Count > 0)
                    {
                        if (valid)
                        {
                            updateItem.Append(", ");
                        }
                        updateItem.Append(FullTableNaming(columns[0].Table));
                        valid = false;
                        foreach (IUpdateItem column in columns)
                        {
                            if (valid)
                            {
                                setItem.Append(", ");
                            }
                            setItem.Append(ColumnNaming(column.Column.ColumnName) + "=");
                            // String and DateTime values, and any value for a Guid column, are
                            // written as single-quoted literals with embedded quotes doubled, so
                            // O'Brien becomes 'O''Brien'. All other values are rendered by
                            // FormatDbValue from the column's DataType.
                            if (column.SetValue.GetType().Equals(typeof(string)) || column.SetValue.GetType().Equals(typeof(System.String)) || column.Column.DataType.Equals(typeof(Guid)) || column.SetValue.GetType().Equals(typeof(DateTime)))
                            {
                                setItem.Append("'" + column.SetValue.ToString().Replace("'", "''") + "'");
                            }
                            else
                            {
                                setItem.Append(FormatDbValue(column.Column.DataType, column.SetValue));
                            }
                            valid = true;
                        }
                        valid = true;
                    }
                }
                // " SET " is inserted once, in front of all collected assignments, after every
                // table has been processed.
                setItem.Insert(0, " SET ");
                updateItem.Append(setItem.ToString());
            }
            else
            {
                throw new DALException(Resource.EmptyColumnList);
            }
            return updateItem;
        }
        #region COLUMN GENERATORS

        /// <summary>
        /// Generuje liste nazw kolumn oddzielonych przecinkami dla operatorów UPDATE, INSERT
        /// </summary>
        /// <param name="table">Tabela, której nazwy kolumn mają zostać przekonwertowane na listę oddzieloną przecinkami</param>
        /// <param name="withPKS">Czy dołączyć kolumny będące częścią klucza głównego</param>
        /// <param name="withAutoincrement">Czy dołączyć kolumny typu IDENTITY</param>
        /// <param name="withHistoryInternalCols">Czy dołączyć kolumny historii o nazwie rozpoczynajacej sie od st_</param>
        /// <param name="withNormCols">Czy dołączac kolumny, ktore nie naleza do klucza dla ograniczenia uniuqe jesli takie wystepuja</param>
        /// <returns>Lista nazw kolumn oddzielona przecinkami</returns>
        private string MakeColumnSet(DataTable table, bool withPKS, bool withAutoincrement, bool withHistoryInternalCols, bool withNormCols)
        {
            // Uses an empty prefix and forwards to the prefixed overload, which also wraps names
            // in brackets.
            return MakeColumnSet(table, string.Empty, withPKS, withAutoincrement, withHistoryInternalCols, withNormCols);
        }

        /// <summary>
        /// Generuje liste nazw kolumn oddzielonych przecinkami dla operatorów SELECT, DELETE z prefiksem i bez nawiasów kwadratowych dookoła
        /// </summary>
        /// <param name="table">Tabela, której nazwy kolumn mają zostać przekonwertowane na listę oddzieloną przecinkami</param>
        /// <param name="prefix">Prefiks każdej wygenerowanej nazwy kolumny</param>
        /// <param name="withPKS">Czy dołączyć kolumny będące częścią klucza głównego</param>
        /// <param name="withAutoincrement">Czy dołączyć kolumny typu IDENTITY</param>
        /// <param name="withHistoryInternalCols">Czy dołączyć kolumny historii o nazwie rozpoczynajacej sie od st_</param>
        /// <param name="withNormCols">Czy dołączac kolumny, ktore nie naleza do klucza dla ograniczenia uniuqe jesli takie wystepuja</param>
        /// <returns>Lista nazw kolumn oddzielona przecinkami</returns>
        private string MakeColumnSet(DataTable table, string prefix, bool withPKS, bool withAutoincrement, bool withHistoryInternalCols, bool withNormCols)
        {
            // Forwards with square brackets switched on.
            return MakeColumnSet(table, prefix, withPKS, withAutoincrement, withHistoryInternalCols, withNormCols, true);
        }

        /// <summary>
        /// Generuje liste nazw kolumn oddzielonych przecinkami dla operatorów SELECT, DELETE z prefiksem i bez nawiasów kwadratowych dookoła
        /// </summary>
        /// <param name="table">Tabela, której nazwy kolumn mają zostać przekonwertowane na listę oddzieloną przecinkami</param>
        /// <param name="prefix">Prefiks każdej wygenerowanej nazwy kolumny</param>
        /// <param name="withPKS">Czy dołączyć kolumny będące częścią klucza głównego</param>
        /// <param name="withAutoincrement">Czy dołączyć kolumny typu IDENTITY</param>
        /// <param name="withHistoryInternalCols">Czy dołączyć kolumny historii o nazwie rozpoczynajacej sie od st_</param>
        /// <param name="withNormCols">Czy dołączac kolumny, ktore nie naleza do klucza dla ograniczenia uniuqe jesli takie wystepuja</param>
        /// <param name="sqareBrackets">Czy mam otaczac kolumny w generatorze kwadratowymi nawiasami</param>
        /// <returns>Lista nazw kolumn oddzielona przecinkami</returns>
        private string MakeColumnSet(DataTable table, string prefix, bool withPKS, bool withAutoincrement, bool withHistoryInternalCols, bool withNormCols, bool sqareBrackets)
        {
            // Primary-key columns are kept only when withPKS is set, and identity key columns
            // additionally need withAutoincrement. Non-key columns are kept only when withNormCols
            // is set. Any column whose name starts with st_ is then dropped unless
            // withHistoryInternalCols is set. Example: for (Id identity PK, Name, st_User) with
            // true, false, false, true the result is "[Name]".
            StringBuilder colSetBuilder = new StringBuilder();
            // The key columns are copied into a list so that Contains can be used for each column.
            List<DataColumn> colsPrimaryKey = new List<DataColumn>(table.PrimaryKey);
            foreach (DataColumn col in table.Columns)
            {
                if (colsPrimaryKey.Contains(col))
                {
                    if (!withPKS)
                    {
                        continue;
                    }
                    else if (col.AutoIncrement && !withAutoincrement)
                    {
                        continue;
                    }
                }
                else if (!withNormCols)
                {
                    continue;
                }

                // pomijam kolumny o nazwie poczatkujacej się od prefiksu st_
                if (!col.ColumnName.StartsWith("st_") || withHistoryInternalCols)
                {
                    if (colSetBuilder.Length > 0)
                    {
                        colSetBuilder.Append(", ");
                    }
                    // The prefix stays outside the brackets, giving text such as "d.[Id]", or
                    // "@Id" when brackets are off.
                    if (sqareBrackets)
                        colSetBuilder.AppendFormat("{0}[{1}]", prefix, col.ColumnName);
                    else
                        colSetBuilder.AppendFormat("{0}{1}", prefix, col.ColumnName);
                }
            }

            return colSetBuilder.ToString();
        }

        /// <summary>
        /// Produces "[col] = inserted1.[col]" for each column that is neither an identity column
        /// nor named with the st_ prefix. An empty result makes PrepareHistoryTriggerCommand pick
        /// the update-denied template.
        /// </summary>
        private string MakeUpdateSetStmt(DataTable table)
        {
            StringBuilder setClauseBuilder = new StringBuilder();
            foreach (DataColumn col in table.Columns)
            {
                if (col.AutoIncrement || col.ColumnName.StartsWith("st_"))
                {
                    continue;
                }

                if (setClauseBuilder.Length > 0)
                {
                    setClauseBuilder.Append(", ");
                }
                setClauseBuilder.AppendFormat("[{0}] = inserted1.[{0}]", col.ColumnName);
            }

            return setClauseBuilder.ToString();
        }

        /// <summary>
        /// Deklaruje zmienne dla każdej kolumny contributingu prymarnego klucza obcego
        /// </summary>
        private string DeclareVariablesOnPrimeryKeyColumns(DataTable table)
        {
            StringBuilder variableDeclaration = new StringBuilder();
            foreach (DataColumn col in table.PrimaryKey)
            {
                // Emits one "DECLARE @col type;" per primary-key column, using the type text from
                // TypesRemaper.Remap. Because the third format argument is empty, a key column Id
                // with remapped type T yields "DECLARE @Id T;".
                variableDeclaration.AppendFormat("DECLARE @{2}{0} {1};",
                    col.ColumnName,
                    TypesRemaper.Remap(col),
                    "");
            }

            return variableDeclaration.ToString();
        }

        private string EndWithComaWhenNotEmpty(string p)
        {
            // Adds a trailing ", " only to non-empty text, so "[A], [B]" becomes "[A], [B], "
            // while an empty list stays empty.
            return p == string.Empty ? p : p + ", ";
        }

        private string GetTriggerComponentTableOperationBlocking()
        {
            // Returns an empty string, which GetCreateTriggerIODCommandText uses as a format
            // template.
            return string.Empty;
        }

        /// <summary>
        /// Tworzy trigger wymagany przez mechanizm historii
        /// </summary>
        /// <param name="cmdType">Typ przetwarzania wyzwalacza insert/update/delete</param>
        /// <param name="table">Tabela</param>
        private string PrepareHistoryTriggerCommand(string cmdType, DataTable table)
        {
            // The SQL comes from the TriggersResources template matching cmdType: "insert",
            // "delete" or "update". Any other value leaves the builder empty and returns an empty
            // string.
            StringBuilder cmdItem = new StringBuilder(400);
            string tableName = (table).TableName;
            string fullTableNaming = FullTableNaming(table);
            // A schema-less table named after the source table with "Rep" appended, carrying the
            // same ExtendedAttribute, is built so that FullTableNaming can produce the history
            // table's name.
            DataTable dtRep = new DataTable(tableName + "Rep");
            DALExtendedPropAttribute dtAttr = table.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;
            if (dtAttr != null)
                dtRep.ExtendedProperties["ExtendedAttribute"] = table.ExtendedProperties["ExtendedAttribute"];

            string hiTableName = FullTableNaming(dtRep);
            // A table without the DAL extended attribute cannot be given a history trigger and
            // raises DALException.
            if (dtAttr == null)
                throw new DALException("Tabela bez atrybutu DAL");

            switch (cmdType)
            {
                case "insert":
                    // The two column lists differ only in identity key columns: the first excludes
                    // them and the second includes them. Both exclude st_ columns.
                    string inFromClause = PrepareHistoryTriggerMakeFromClause(table, "inserted");
                    string updateDictColumnsTriggerComponent = PrepareUpdateDictColumnsTriggerPart(table, tableName, fullTableNaming, inFromClause);

                    cmdItem.AppendFormat(
                    TriggersResources.PrepareHistoryTriggerInsertStmnt,
                    tableName,
                    fullTableNaming,
                    hiTableName,
                    MakeColumnSet(table, true, false, false, true),
                    MakeColumnSet(table, true, true, false, true),
                    2,
                    updateDictColumnsTriggerComponent);
                    break;

                case "delete":
                    // The delete template receives several forms of the same columns: key columns
                    // prefixed "d.", key variables as "@[Id]" and as "@Id", and the non-key and
                    // key column lists each ending in ", " when non-empty.
                    cmdItem.AppendFormat(
                    TriggersResources.PrepareHistoryTriggerDeleteStmnt,
                    tableName,
                    fullTableNaming,
                    DeclareVariablesOnPrimeryKeyColumns(table),
                    MakeColumnSet(table, "d.", true, true, false, false),
                    dtAttr.GlobalIdentifierColumn,
                    MakeColumnSet(table, "@", true, true, false, false),
                    hiTableName,
                    EndWithComaWhenNotEmpty(MakeColumnSet(table, false, false, false, true)),
                    EndWithComaWhenNotEmpty(MakeColumnSet(table, true, true, false, false)),
                    1,
                    MakeColumnSet(table, "@", true, true, false, false, false));
                    break;
                case "update":
                    // The SET text decides the branch. A table where every column is identity or
                    // st_-prefixed gets the update-denied template instead.
                    string setStmt = MakeUpdateSetStmt(table);
                    if (setStmt.Length > 0)
                    {
                        string trimmer = string.Empty;
                        // A history trimming fragment is added only when more than one history row
                        // per global identifier is allowed. It is passed the limit minus one, so a
                        // limit of 5 passes 4.
                        if (dtAttr.HistoryRowsPerGuidLimit > 1)
                            trimmer = string.Format(TriggersResources.HistoryRowsLimitComponent, hiTableName, dtAttr.GlobalIdentifierColumn, dtAttr.HistoryRowsPerGuidLimit - 1, 3);

                        string upFromClause = PrepareHistoryTriggerMakeFromClause(table, "inserted");
                        updateDictColumnsTriggerComponent = PrepareUpdateDictColumnsTriggerPart(table, tableName, fullTableNaming, upFromClause);
                        cmdItem.AppendFormat(
                        TriggersResources.PrepareHistoryTriggerUpdateStmnt,
                        tableName,
                        fullTableNaming,
                        hiTableName,
                        MakeColumnSet(table, true, true, false, true),
                        setStmt,
                        upFromClause,
                        3,
                        trimmer,
                        updateDictColumnsTriggerComponent);
                    }
                    else
                    {
                        cmdItem.AppendFormat(
                        TriggersResources.PrepareHistoryTriggerUpdateDeniedStmnt,
                        tableName,
                        fullTableNaming);
                    }
                    break;

                
            }
            return cmdItem.ToString();
        }

        /// <summary>
        /// Generuje fragment triggera uzupelnijacy slownikowa reprezentacje cech elementu z ST_Elements. Tylko dla tabel zawierajacych kolumny
        /// CDim_X i CDim_X_Val (odpowiednio identyfikator typu int lub Guid oraz reprezentacja tekstowa)
        ///</summary>
        ///<param name="table">Tabela</param> 
        ///<param name="tableName">Nazwa docelowej tabeli, na ktorej zachodza zmiany, obslugiwanej przez trigger</param> 
        ///<param name="fullTableNaming">Pelna nazwa jak w bazie, dbo.ST_Activities</param> 
        ///<param name="fromClause">Fragment kwerendy generowany metoda PrepareHistoryTriggerMakeFromClause, wskazujacy pola kluczy podstawowych oraz wiersz on ktory odnosi sie trigger z odnosnej tabeli.
        ///</param> 
        ///<returns>Fragment kwerendy triggera wykonujacej aktualizacje kolumn slownikowych</returns> 
        private string PrepareUpdateDictColumnsTriggerPart(DataTable table, string tableName, string fullTableNaming, string fromClause)
        {
            // Selects columns named CDim_…_Val of type string, and pairs each with the CDim_
            // column whose name plus "_Val" equals it, provided that column is int or Guid.
            // Example: CDim_Color (int) with CDim_Color_Val (string) yields one
            // SetValueFromSTElementsTriggerPart fragment. Fragments are joined with a comma, a new
            // line and two tabs, then wrapped in UpdateColumnValuesTriggerPart. Returns an empty
            // string when no pair matches.
            string updateDictColumnsTriggerComponent = string.Empty;
            IEnumerable<DataColumn> availableColumns = table.Columns.OfType<DataColumn>().Where(c => c.ColumnName.StartsWith("CDim_"));
            IEnumerable<DataColumn> availableColumnsStrings = availableColumns.Where(c => c.ColumnName.EndsWith("_Val") && c.DataType.Equals(typeof(string))).Select(c => c);

            if (availableColumnsStrings.Any())
            {
                StringBuilder sb = new StringBuilder();
                foreach (var col in availableColumnsStrings)
                {
                    DataColumn descriptiveColumn = availableColumns.FirstOrDefault(c => (c.ColumnName + "_Val").Equals(col.ColumnName));
                    if (descriptiveColumn != null && (descriptiveColumn.DataType == typeof(int) || descriptiveColumn.DataType == typeof(Guid)))
                    {
                        if (sb.Length > 0)
                            sb.AppendLine(",").Append("\t\t");

                        sb.AppendFormat(TriggersResources.SetValueFromSTElementsTriggerPart, col.ColumnName, "ElementId", tableName, descriptiveColumn.ColumnName);
                    }
                }
                if (sb.Length > 0)
                    updateDictColumnsTriggerComponent = string.Format(TriggersResources.UpdateColumnValuesTriggerPart, fullTableNaming, sb.ToString(), fromClause);

            }
            return updateDictColumnsTriggerComponent;
        }

        /// <summary>
        /// Generuje fragment triggera odpowiedzialny za umiejscowienie rekordu w tabeli INSERTED w miejscu odpowiajacego rekordu w trigerowanej tabeli. Na razie wystarcza tylko jeden wiersz, ale w przyszlosci moze byc ich wiele.
        /// </summary>
        /// <param name="table">Tabela, zawierajaca kolumne Guid, ParentGuid o DimFeature_Val</param>
        /// <returns>Fragment SQL z tabela zawartoscia tabeli z cechami INSERTED, odpowiednia np</returns>
        private string PrepareHistoryTriggerMakeFromClause(DataTable table, string triggerTableName)
        {
            // Two schema clones of the table are made. The second is renamed to the trigger's
            // pseudo-table name, for example "inserted", and a read request is built that joins
            // the first clone to it on the primary key with a left outer join.
            DataTable dt = table.Clone();
            DataTable dtActive = table.Clone();
            dtActive.TableName = triggerTableName;
            IDALInternalRequest par = new CDALIntRequest(new CDALRequest(
                "EVRIVIKReservedMultiEntityRead",
                dt,
                null,
                new IResultColumn[] { new CResultColumn(dt.Columns[0]) },
                new IJoinCriteria[] { new CJoinCriteria(dt.PrimaryKey, dtActive.PrimaryKey, SSJoinType.LeftOuter) },
                null,
                null,
                null,
                null,
                ResultSetModifiers.None));

            // The FROM clause is produced by the same table-list and PrepareFrom logic used for
            // ordinary selects. The full name of the renamed clone is then replaced by its bare
            // name, so the join points at the trigger's pseudo-table.
            StringBuilder fromClause = PrepareFrom(par, _getTableList(par));
            //Wewnatrz triggera jest tabela o nazwie takiej jak trigerowana tabela
            fromClause.Replace(FullTableNaming(dtActive), dtActive.TableName);
            return fromClause.ToString();
        }

        private IResult CreateHistoryTriggerCommand(string cmdType, IDALInternalRequest req, out string commandToExecute)
        {
            // Any exception, including the DALException raised for a table without a primary key,
            // is added to the result and commandToExecute is set to null. Callers must check the
            // result before using the text.
            CResult res = new CResult("CreateHistoryTriggerCommand");

            try
            {
                if (req.ActReference.PrimaryKey.Length == 0)
                {
                    throw new DALException(string.Format("Tabela '{0}' bez klucza głównego", req.ActReference.TableName));
                }
                if (req.ActReference != null)
                {

                    commandToExecute = PrepareHistoryTriggerCommand(cmdType, req.ActReference);
                }
                else
                {
                    commandToExecute = string.Empty;
                }
                return res;
            }
            catch (Exception ex)
            {
                res.Add(ex);
                commandToExecute = null;
                return res;
            }
        }

        /// <summary>
        /// Qualifies the table name with its namespace and fills the DropHistoryTriggersStmnt
        /// template with it.
        /// </summary>
        private string PrepareDropHistoryTriggerCommand(DataTable table)
        {
            StringBuilder cmdItem = new StringBuilder(400);
            string tableName = TableNamespace(table) + "." + (table).TableName;
            cmdItem.AppendFormat(TriggersResources.DropHistoryTriggersStmnt, tableName);
            return cmdItem.ToString();
        }

        private IResult DropHistoryTriggerCommand(IDALInternalRequest req, out string commandToExecute)
        {
            // Follows the same pattern as CreateHistoryTriggerCommand: a missing primary key or
            // any other exception goes into the result, with null command text.
            CResult res = new CResult("DropHistoryTriggerCommand");

            try
            {
                if (req.ActReference.PrimaryKey.Length == 0)
                {
                    throw new DALException(string.Format("Tabela '{0}' bez klucza głównego", req.ActReference.TableName));
                }

                if (req.ActReference != null)
                {

                    commandToExecute = PrepareDropHistoryTriggerCommand(req.ActReference);
                }
                else
                {
                    commandToExecute = string.Empty;
                }
                return res;
            }
            catch (Exception ex)
            {
                res.Add(ex);
                commandToExecute = null;
                return res;
            }
        }

        private string PrepareShadowTrigger(DataTable dataTable)
        {
            // Returns an empty string, so CreateShadowTriggerCommand yields empty text when it
            // succeeds.
            return string.Empty;
        }


        private IResult CreateShadowTriggerCommand(IDALInternalRequest req, out string commandToExecute)
        {
            // Exceptions are collected into the result with null text; otherwise the text comes
            // from PrepareShadowTrigger, or is empty when there is no reference table.
            CResult res = new CResult("CreateShadowTriggerCommand");
            try
            {
                if (req.ActReference != null)
                {
                    commandToExecute = PrepareShadowTrigger(req.ActReference);
                }
                else
                {
                    commandToExecute = string.Empty;
                }
                return res;
            }
            catch (Exception ex)
            {
                res.Add(ex);
                commandToExecute = null;
                return res;
            }
        }
        #endregion
        private IResult DropTriggerIOD(DataTable dt)
        {
            // Validation failure returns before any connection is used.
            var paramRes = EVRIVIKParamsValidator.Validate("DropTriggerIOD", new CParamValidator("dt", dt));
            if (!paramRes)
            {
                return paramRes;
            }
            try
            {
                // The trigger is dropped first. Then the IOD configuration is looked up; its
                // result is merged into the returned result, and whenever a configuration comes
                // back the function it names is dropped too, reusing the same command. The
                // connection is closed in the finally block, and exceptions are recorded in the
                // result rather than thrown.
                string tablename = SqlNameSpace + "." + dt.TableName;
                string cmdTextOld = string.Format(TriggersResources.DropTriggerIOD, tablename);
                SqlConnection saConn = this.SAConnection;
                try
                {
                    SqlCommand sqlCommandOld = new SqlCommand(cmdTextOld, saConn);
                    // Each command takes its timeout from the current TimeoutScope and is prepared
                    // by TransactionHelper before it executes.
                    sqlCommandOld.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
                    TransactionHelper.SetupCommand(sqlCommandOld, true);
                    sqlCommandOld.ExecuteNonQuery();
                    TriggerIODConfiguration trigConf = null;
                    var trigConfRes = FDALPlugin.FindTriggerIODConfiguration(dt.TableName, out trigConf);
                    paramRes.AddAndVerify(trigConfRes);
                    if (trigConf != null)
                    {// skoro trigger IOD wykorzystuje funkcje to ja tez usuwam
                        cmdTextOld = string.Format(TriggersResources.DropMayDeleteFunction, trigConf.FunctionName);
                        if (!string.IsNullOrEmpty(cmdTextOld))
                        {
                            sqlCommandOld.CommandText = cmdTextOld;
                            sqlCommandOld.ExecuteNonQuery();
                        }
                    }
                }
                finally
                {
                    CloseConnection(saConn);
                }
            }
            catch (Exception ex)
            {
                paramRes.Add(ex);
            }
            return paramRes;
        }

        private IResult CreateTriggerIOD(DataTable dt)
        {
            // The function named in the table's IOD configuration is created before the trigger,
            // and the trigger template receives that same function name. Each step runs only when
            // its command text is non-empty. A failed step returns at once, and the finally block
            // still closes the connection.
            CResult result = EVRIVIKParamsValidator.Validate("CreateTriggerIOD", new CParamValidator("dt", dt));
            if (!result)
                return result;

            SqlCommand cmd = null;
            try
            {
                SqlConnection saConn = this.SAConnection;

                try
                {
                    cmd = new SqlCommand("", saConn);
                    cmd.CommandTimeout = TimeoutScope.CurrentTimeoutSeconds;
                    TransactionHelper.SetupCommand(cmd, true);
                    string cmdTextNew;
                    var funcDelResult = GetMayDelFunctionCommandText(dt, out cmdTextNew);
                    if (!result.Check(funcDelResult))
                        return result;
                    cmd.CommandText = cmdTextNew;
                    if (!String.IsNullOrEmpty(cmd.CommandText))
                        cmd.ExecuteNonQuery();

                    // GetCreateTriggerIODCommandText leaves the text null for a configuration
                    // marked Empty, so no trigger is executed in that case.
                    var trigResult = GetCreateTriggerIODCommandText(dt, out cmdTextNew);
                    if (!result.Check(trigResult))
                        return result;
                    cmd.CommandText = cmdTextNew;
                    if (!String.IsNullOrEmpty(cmd.CommandText))
                        cmd.ExecuteNonQuery();
                }
                finally
                {
                    CloseConnection(saConn);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        // obsluga funkcji wymaganej przez trigger IOD
        private IResult GetMayDelFunctionCommandText(DataTable dt, out string cmdText)
        {
            // The text stays null on every failure path. A missing IOD configuration is reported
            // as a DALException.
            CResult result = EVRIVIKParamsValidator.Validate("GetMayDelFunctionCommandText", new CParamValidator("dt", dt));
            cmdText = null;
            if (!result)
                return result;
            try
            {
                StringBuilder cmdStr = new StringBuilder();
                TriggerIODConfiguration trigConf = null;
                var trigConfRes = FDALPlugin.FindTriggerIODConfiguration(dt.TableName, out trigConf);
                if (!result.Check(trigConfRes).Success)
                    return result;
                if (trigConf == null)
                    return result.Add(new DALException(string.Format("Konfiguracja trigera IOD dla tabeli {0} nie została zarejestrowana", dt.TableName)));

                cmdStr.AppendFormat(TriggersResources.mayDeleteFunction, trigConf.FunctionName);
                cmdText = cmdStr.ToString();
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        // obsluga nowego trigera
        private IResult GetCreateTriggerIODCommandText(DataTable dt, out string cmdText)
        {
            // The table's DAL attribute is read from ExtendedProperties, or from DALMaker when it
            // is absent there, and it must have Owner set. A registered IOD configuration is
            // required; if it is marked Empty, the method succeeds with null text.
            CResult pars = EVRIVIKParamsValidator.Validate("GetCreateTriggerIODCommandText", new CParamValidator("dt", dt));
            cmdText = null;
            if (!pars)
                return pars;
            try
            {
                TableNaming(dt);
                string fullTableNaming = FullTableNaming(dt);
                StringBuilder cmdStr = new StringBuilder();
                DALExtendedPropAttribute dtAttr = null;
                if (dt.ExtendedProperties.ContainsKey("ExtendedAttribute"))
                    dtAttr = dt.ExtendedProperties["ExtendedAttribute"] as DALExtendedPropAttribute;

                if (dtAttr == null)
                    dtAttr = DALMaker.GetDALExtendedPropAttribute(dt);

                if (dtAttr == null || !dtAttr.Owner)
                    return pars.Add(new DALException("Niepoprawne atrybuty tabeli"));

                TriggerIODConfiguration trigConf = null;
                var trigConfRes = FDALPlugin.FindTriggerIODConfiguration(dt.TableName, out trigConf);
                if (!pars.Check(trigConfRes).Success)
                    return pars;
                if (trigConf == null)
                    return pars.Add(new DALException(string.Format("Konfiguracja trigera IOD dla tabeli {0} nie została zarejestrowana", dt.TableName)));

                if (trigConf.Empty)
                    return pars;

                DataColumn clGlId = null;
                // The attribute's GlobalIdentifierColumn is used when it is named and exists in
                // the table. Otherwise a column literally named "Guid" is required.
                if (dtAttr.GlobalIdentifierColumn != string.Empty)
                    clGlId = dt.Columns.Contains(dtAttr.GlobalIdentifierColumn) ? dt.Columns[dtAttr.GlobalIdentifierColumn] : null;
                if (clGlId == null)
                {
                    clGlId = dt.Columns.Contains("Guid") ? dt.Columns["Guid"] : null;
                    if (clGlId == null)
                        return pars.Add(new DALException("Brak kolumny Guid w tabeli"));
                }

                // The KIP template is chosen only when FApplication.InstanceId equals "KIP". The
                // fourth argument joins the formatted context-info fragment with the formatted
                // blocking component, and the remaining arguments come from the configuration's
                // blocked-id and blocked-name columns, function name and object description.
                cmdStr.AppendFormat(FApplication.InstanceId.Equals("KIP") ? TriggersResources.TriggerKIP_IOD : TriggersResources.Trigger_IOD
                    , dt.TableName
                    , fullTableNaming
                    , clGlId.ColumnName
                    , EVRIVIKUtility.FormatString(TriggersResources.ContextInfoParsing, 1)
                      + EVRIVIKUtility.FormatString(GetTriggerComponentTableOperationBlocking(),
                                                dt.TableName,
                                                "_IOD",
                                                fullTableNaming)
                    , dt.TableName
                    , trigConf.BlockedIdColumnName
                    , trigConf.BlockedNameColumnName
                    , trigConf.FunctionName
                    , trigConf.ObjectDsc);
                cmdText = cmdStr.ToString();
            }
            catch (Exception ex)
            {
                pars.Add(ex);
            }
            return pars;
        }

    }
    #endregion
}
