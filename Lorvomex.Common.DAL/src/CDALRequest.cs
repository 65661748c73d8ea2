/*
 * Gathers everything needed to run one data-layer command: the command name, the output DataSet,
 * the executing entity table, and the query parts (result columns, joins, conditions, ordering,
 * aggregates, grouping, parameters). The public constructors chain down to one full constructor
 * that calls Prepare, which resets state through Init and then files each part under a table
 * alias. GetTableAliasName builds those aliases, and GetOriginalTable maps schema clones back to
 * the tables they came from; these two maps tie the whole request together. Validate checks
 * afterwards that every referenced column belongs to an aliased table. Clone, Merge and
 * ReplaceDataSet derive new or rebound requests from an existing one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL.Validation;


namespace Lorvomex.Common.DAL
{
	/// <summary>
	/// Callback that receives the result of an operation; a request holds one, possibly multicast,
	/// in AsyncOpFinishedEvent.
	/// </summary>
	public delegate void DALResultHandler(IDALResult result);


	/// <summary>
	///		Class containing everynecessary information about the type of query, what columns of tables 
	/// should be chosen, what conditions should 
	/// </summary>
	public partial class CDALRequest : IDALRequest
	{
		/// <summary>
		/// Equality test between two tables, chosen in Merge so that joins and conditions can be
		/// matched either by table name or by object reference.
		/// </summary>
		internal delegate bool CompareTables(DataTable t1, DataTable t2);

		/// <summary>
		/// Output tables live here; Prepare adds schema clones of the result-column tables to it,
		/// and ReplaceDataSet swaps it for a merged DataSet.
		/// </summary>
		DataSet m_DataSet = null;										// Borrowed
		/// <summary>
		/// Prepare compares this against the reserved command names to decide whether an executing
		/// entity is looked up and whether result columns are mandatory.
		/// </summary>
		string m_Command;
		/// <summary>
		/// Init sets this to -1; the class only stores it and exposes it through RowsToRetrieve.
		/// </summary>
		int m_RowsToRetrieve;
		/// <summary>
		/// Conditions as filed by Prepare, after any rebinding to a same-named table.
		/// </summary>
		List<ICondition> m_AddsCond;
		List<IOrderedCol> m_Order;
		List<IJoinCriteria> m_Fk;
		/// <summary>
		/// Result columns per table alias; the empty-string key holds result columns that have no
		/// DataColumn.
		/// </summary>
		SortedDictionary<string, List<IResultColumn>> m_SelectItem;
		/// <summary>
		/// Outer key is the table alias, inner key the upper-cased name of the aggregated column,
		/// so each table can have at most one aggregate per column.
		/// </summary>
		SortedDictionary<string, SortedDictionary<string, IAggregate>> m_Aggregate;
		/// <summary>
		/// Grouping columns per table alias, either passed in explicitly or derived in Prepare when
		/// aggregates are present.
		/// </summary>
		SortedDictionary<string, List<IGrouppingColumn>> m_Grouping;
		DALParameterCollection m_Params;
		ResultSetModifiers m_resultModifier;
		DALResultHandler m_AsyncOpFinishedEvent;
		bool m_CreateParametersForColumns = true;

		//
		Dictionary<DataTable, DataTable> m_CloneTable;
		/// <summary>
		/// Alias for each original table; keys go through GetOriginalTable first, so a clone never
		/// gets an alias of its own.
		/// </summary>
		Dictionary<DataTable, string> m_TableAliasName;
		/// <summary>
		/// Reverse map from alias to the plain table name, read by GetTableNameForAlias.
		/// </summary>
		SortedDictionary<string, string> m_TableNameAliasName;
		DataTable m_DataTable = null;				// Borrowed
		DataTable m_ExecutingEntity = null;		// Borrowed
		/// <summary>
		/// Snapshot of the working module codes; it stays null when the scope has none.
		/// </summary>
		ICollection<string> m_ModulesCodes = null;


		#region Constructors

		/// <summary>
		/// Creates an empty request holding only the defaults set by Init; the copy constructor
		/// does not call Init.
		/// </summary>
		internal CDALRequest()
		{
			Init();
		}
		/// <summary>
		/// Puts every field back to its default and allocates empty collections; Prepare calls it
		/// first so each constructor chain starts from the same blank state.
		/// </summary>
		void Init()
		{
			m_DataSet = null;
			m_DataTable = null;
			m_ExecutingEntity = null;
			m_Command = "EVRIVIKReservedCommandsAny";
			m_RowsToRetrieve = -1;
			m_AddsCond = new List<ICondition>();
			m_Order = new List<IOrderedCol>();
			m_AsyncOpFinishedEvent = null;
			m_Aggregate = new SortedDictionary<string, SortedDictionary<string, IAggregate>>();
			m_Grouping = new SortedDictionary<string, List<IGrouppingColumn>>();
			m_SelectItem = new SortedDictionary<string, List<IResultColumn>>();
			m_Fk = new List<IJoinCriteria>();
			m_Params = new DALParameterCollection();
			m_resultModifier = ResultSetModifiers.None;
			m_TableAliasName = new Dictionary<DataTable, string>();
			m_TableNameAliasName = new SortedDictionary<string, string>();
			m_CloneTable = new Dictionary<DataTable, DataTable>();
			m_CreateParametersForColumns = true;

			// Copies the codes into a new list, so later changes to the scope's collection do not
			// reach this request.
			if (Lorvomex.Common.Defs.WorkingModulesScope.ModulesCodes != null)
				m_ModulesCodes = new List<string>(WorkingModulesScope.ModulesCodes);
		}

		/// <summary>
		/// Shallow copy of another request. The top-level collections are new, but the DataSet, the
		/// tables, the condition and column objects, and the inner lists and dictionaries of
		/// Aggregate, Grouping and SelectItem stay shared with the source.
		/// </summary>
		internal CDALRequest(IDALRequest request)
		{
			m_DataSet = request.DataSet;
			m_DataTable = request.ActReference;
			m_ExecutingEntity = request.ExecutingEntity;
			m_Command = request.Command;
			m_RowsToRetrieve = request.RowsToRetrieve;
			m_AddsCond = new List<ICondition>(request.AddsCond);
			m_Order = new List<IOrderedCol>(request.Order);

			if (request.AsyncOpFinishedEvent != null)
			{
				// Re-adds each handler from the invocation list one by one, which builds a new
				// delegate chain holding the same handlers in the same order.
				foreach (DALResultHandler h in request.AsyncOpFinishedEvent.GetInvocationList())
					m_AsyncOpFinishedEvent += h;
			}

			// Only the outer dictionary is new; each alias still points at the same inner
			// dictionary as the source request.
			m_Aggregate = new SortedDictionary<string, SortedDictionary<string, IAggregate>>(request.Aggregate);
			m_Grouping = new SortedDictionary<string, List<IGrouppingColumn>>(request.Grouping);
			m_SelectItem = new SortedDictionary<string, List<IResultColumn>>(request.SelectItem);
			m_Fk = new List<IJoinCriteria>(request.Fk);
			m_Params = new DALParameterCollection(request.Parameters);

			m_TableAliasName = new Dictionary<DataTable, string>(request.TableAliasName);
			m_TableNameAliasName = new SortedDictionary<string, string>(request.TableNameForAlias);
			m_CloneTable = new Dictionary<DataTable, DataTable>(request.CloneTables);

			m_resultModifier = request.ResultModifier;

			m_CreateParametersForColumns = request.CreateParametersForColumns;

			// Init is not called here, so when the source has no module codes this field stays
			// null instead of reading the global scope.
			if (request.ModulesCodes != null)
			   m_ModulesCodes = new List<string>(request.ModulesCodes);
		}

		/// <summary>
		///   Returns a DAL request for given command and holding a dataset definition.
		/// </summary>
		public CDALRequest(String command, DataSet dataset, params DALParameter[] parameters)
			: this(command, null, dataset, null, null, null, null, null, parameters, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) for the given data table and conditions.
		/// </summary>
		public CDALRequest(DataTable dataTable, params ICondition[] conditions)
			: this(dataTable, conditions, null, null, null, ResultSetModifiers.None) { }

		/// <summary>
		/// Builds a read of dataTable, filtered by conditions, with the given result-set modifiers.
		/// </summary>
		public CDALRequest(DataTable dataTable, ResultSetModifiers resultModifiers, params ICondition[] conditions)
			: this(dataTable, conditions, null, null, null, resultModifiers) { }

		/// <summary>
		/// Builds a read of dataTable ordered by orderedCols, with no conditions.
		/// </summary>
		public CDALRequest(DataTable dataTable, ResultSetModifiers resultModifiers, params IOrderedCol[] orderedCols)
			: this(dataTable, null, orderedCols, null, null, resultModifiers) { }

		/// <summary>
		/// Builds a read of dataTable with aggregates; Prepare then groups the table's other
		/// columns implicitly.
		/// </summary>
		public CDALRequest(DataTable dataTable, ResultSetModifiers resultModifiers, params IAggregate[] aggregates)
			: this(dataTable, null, null, aggregates, null, resultModifiers) { }

		/// <summary>
		/// Same as the next constructor but with no result columns, so every column of the table is
		/// taken as the source for implicit grouping.
		/// </summary>
		public CDALRequest(DataTable dataTable, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
			: this(dataTable, null, conditions, orderedCols, aggregates, parameters, resultModifiers) { }

		/// <summary>
		///   Returns a DAL request (SELECT) for the given data table, resultColumns and conditions.
		/// </summary>
		public CDALRequest(DataTable dataTable, ICollection<IResultColumn> resultColumns, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
			: this("EVRIVIKReservedCommandRead", dataTable, resultColumns, conditions, orderedCols, aggregates, parameters, resultModifiers) { }


		/// <summary>
		///   Returns a DAL request (SELECT) for the given data set and conditions.
		/// </summary>
		public CDALRequest(DataSet dataSet, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
			: this(dataSet, null, conditions, orderedCols, aggregates, parameters, resultModifiers) { }

		/// <summary>
		/// With no executing table, Prepare uses dataSet as the output DataSet.
		/// </summary>
		public CDALRequest(DataSet dataSet, ICollection<IResultColumn> resultColumns, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
			: this("EVRIVIKReservedCommandRead", null, dataSet, resultColumns, null, conditions, orderedCols, aggregates, parameters, resultModifiers)
		{	}

		/// <summary>
		///   Returns a DAL request (SELECT) for the joined data tables with a resultant conditions.
		/// </summary>
		public CDALRequest(DataTable execTable, DataSet outDataSet, ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
			: this(execTable, outDataSet, resultColumns, joins, conditions, orderedCols, aggregates, null, parameters, resultModifiers) { }

		/// <summary>
		/// Multi-entity read: Prepare throws DALException when resultColumns is null or empty.
		/// </summary>
		public CDALRequest(DataTable execTable, DataSet outDataSet, ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<IGrouppingColumn> groupColumns, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
			: this("EVRIVIKReservedMultiEntityRead", execTable, outDataSet, resultColumns, joins, conditions, orderedCols, aggregates, groupColumns, parameters, resultModifiers) { }

		/// <summary>
		///   Returns a DAL request (SELECT) for the joined data tables and their resultant conditions.
		/// </summary>
		public CDALRequest(ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<IGrouppingColumn> groupColumns, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
			: this(null, null, resultColumns, joins, conditions, orderedCols, aggregates, groupColumns, parameters, resultModifiers) { }

		/// <summary>
		/// Join read without aggregates or grouping columns; the executing entity is looked up in
		/// the registry.
		/// </summary>
		public CDALRequest(ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
			: this(null, null, resultColumns, joins, conditions, orderedCols, null, null, parameters, resultModifiers) { }

		/// <summary>
		/// Join read without parameters, aggregates or grouping columns.
		/// </summary>
		public CDALRequest(ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ResultSetModifiers resultModifiers)
			: this(null, null, resultColumns, joins, conditions, orderedCols, null, null, null, resultModifiers) { }

		/// <summary>
		///   Returns a DAL request for given command, holding a data table definition provided with the specified parameters.
		/// </summary>
		public CDALRequest(String command, DataTable dataTable, params DALParameter[] parameters)
			: this(command, dataTable, null, null, null, parameters, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request for the given command, data table and conditions.
		/// </summary>
		/// <param name="command">The command to perform.</param>
		/// <param name="dataTable">The data table - entity selected.</param>
		/// <param name="conditions">Conditions of the operation.</param>
		public CDALRequest(String command, DataTable dataTable, ICollection<ICondition> conditions)
			: this(command, dataTable, conditions, null, null, null, ResultSetModifiers.None) { }

		/// <summary>
		/// Passes null result columns, so Prepare aliases every table already in the DataSet and
		/// derives no select items.
		/// </summary>
		public CDALRequest(String command, DataTable dataTable, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
			: this(command, dataTable, null, conditions, orderedCols, aggregates, parameters, resultModifiers) { }

		/// <summary>
		/// Single-table form of the full constructor, with no joins and no explicit grouping.
		/// </summary>
		public CDALRequest(String command, DataTable dataTable, ICollection<IResultColumn> resultColumns, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
			: this(command, dataTable, null, resultColumns, null, conditions, orderedCols, aggregates, null, parameters, resultModifiers) { }

		/// <summary>
		///   Returns the table the given table was cloned from, or the table itself if it is not a clone.
		/// </summary>
		public DataTable GetOriginalTable(DataTable table)
		{
			// Dictionary.ContainsKey throws ArgumentNullException for a null key, so callers pass
			// non-null tables; GetTableAliasName checks for null before it calls here.
			if (m_CloneTable != null && m_CloneTable.ContainsKey(table))
				return m_CloneTable[table];
			return table;
		}

		/// <summary>
		///   Returns a DAL request for the given command, executing entity, output data set and query parts.
		/// </summary>
		public CDALRequest(String command, DataTable execTable, DataSet outDataSet, ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
			: this(command, execTable, outDataSet, resultColumns, joins, conditions, orderedCols, aggregates, null, parameters, resultModifiers) { }

		/// <summary>
		/// Every public constructor ends here, so all validation and alias building happens in
		/// Prepare.
		/// </summary>
		public CDALRequest(String command, DataTable execTable, DataSet outDataSet, ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<IGrouppingColumn> groupColumns, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
		{
			Prepare(command, execTable, outDataSet, resultColumns, joins, conditions, orderedCols, aggregates, groupColumns, parameters, resultModifiers);
		}

		/// <summary>
		/// Order matters: the DataSet must be settled before result-column tables are cloned into
		/// it, and aliases must exist before aggregates, grouping and select items are filed under
		/// them.
		/// </summary>
		void Prepare(String command, DataTable execTable, DataSet outDataSet, ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<IGrouppingColumn> groupColumns, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
		{
			Init();
			m_Command = command;

			// Picks the output DataSet in this order: the one passed in, then the executing
			// table's own DataSet, then a new empty DataSet.
			if (outDataSet != null)
				m_DataSet = outDataSet;
			else if (execTable != null && execTable.DataSet != null)
				m_DataSet = execTable.DataSet;
			else
				m_DataSet = new DataSet("CDALRequest_Prepared");

			if (execTable != null)
			{
				DALMaker.MoveAttrs2ExtendedProp(execTable);
				m_ExecutingEntity = execTable;
				// A DataTable can belong to only one DataSet, and Tables.Add throws for a table
				// that already has one, so the executing table is added only when it has none and
				// the set is still empty.
				if (m_DataSet.Tables.Count == 0 && execTable.DataSet == null)
					m_DataSet.Tables.Add(execTable);
			}
			else if (m_Command == "EVRIVIKReservedMultiEntityRead" || m_Command == "EVRIVIKReservedCommandUpdate" || m_Command == "EVRIVIKReservedCommandDelete")
			{
				// Multi-entity read, update and delete without an explicit table take the
				// registered entity named "EVRIVIKReservedAnyEntity" as the executing entity, and
				// the lookup's result is passed to CResult.Verify.
				CResult.Verify(DALFRegistration.GetRegisteredEntity("EVRIVIKReservedAnyEntity", out m_ExecutingEntity));
			}

			DALMaker.MoveAttrs2ExtendedProp(m_DataSet);
			m_resultModifier = resultModifiers;

			if (parameters != null)
				m_Params.AddRange(parameters);

			// These two commands have no single table to read every column from, so they need
			// explicit result columns.
			if (m_Command == "EVRIVIKReservedMultiEntityRead" || m_Command == "EVRIVIKReservedCommandUpdate")
			{
				if (resultColumns == null || resultColumns.Count == 0)
					throw new DALException(DALResource.MissingReturnColumns);
			}

			if (resultColumns != null)
			{
				foreach (IResultColumn rc in resultColumns)
				{
					// GetTableAliasName gives the source table its alias as a side effect. For
					// example, the first table "Orders" gets "Orders0" and a clone is added under
					// that name; a second result column of "Orders" then finds "Orders0" in the
					// set and is skipped.
					if (rc != null && rc.Table != null && !m_DataSet.Tables.Contains(GetTableAliasName(rc.Table)))
					{
						// Clone copies the schema only, without rows.
						DataTable clone = rc.Table.Clone();
						// The clone must be mapped before it is renamed, so that
						// GetTableAliasName(clone) resolves to the source table and returns the
						// same alias.
						m_CloneTable[clone] = rc.Table;
						clone.TableName = GetTableAliasName(clone);
						m_DataSet.Tables.Add(clone);
					}
				}
			}

			// For the other commands every table in the DataSet gets an alias; for multi-entity
			// read and update, only the tables reached by result columns and joins get one.
			if (m_Command != "EVRIVIKReservedMultiEntityRead" && m_Command != "EVRIVIKReservedCommandUpdate")
			{
				foreach (DataTable table in m_DataSet.Tables)
					GetTableAliasName(table);
			}

			// Both sides of each join get an alias, so their columns pass Validate.
			if (joins != null)
			{
				m_Fk.AddRange(joins);
				foreach (IJoinCriteria join in m_Fk)
				{
					GetTableAliasName(join.ChildTable);
					GetTableAliasName(join.ParentTable);
				}
			}

			if (conditions != null && conditions.Count > 0)
			{
				List<ICondition> resConds = new List<ICondition>(conditions.Count);
				foreach (ICondition cond in conditions)
				{
					// A condition with neither a column nor sub-conditions has nothing to test, so
					// it is rejected; the messages fall back to fixed placeholder texts when no
					// table or DataSet name is available.
					if (cond.Conditions.Count == 0 && cond.Column == null)
					{
						string tableName = execTable != null ? execTable.TableName : "<brak nazwy tabeli>";
						string dataSetName = m_DataSet != null ? m_DataSet.DataSetName : "<brak nazwy datasetu>";
						throw new DALColumnNotSetInConditionNoSubCondsException(tableName, dataSetName);
					}

					// The column's table already has an alias, so the condition is kept as it is.
					if (cond.Column != null && cond.Column.Table != null && TableAliasName != null && TableAliasName.ContainsKey(cond.Column.Table))
					{
						resConds.Add(cond);
						continue;
					}

					// Looks for a result column on the condition's own table; a different table
					// object with the same name is remembered as a candidate, and the last such
					// match wins.
					bool tableFound = false;
					DataTable sameNamedTable = null;
					if (resultColumns != null)
					{
						foreach (IResultColumn rc in resultColumns)
						{
							if (cond.Column == null || rc.Table == null)
								continue;
							if (GetOriginalTable(rc.Table) == cond.Column.Table)
							{
								tableFound = true;
								break;
							}
							if (rc.Table.TableName == cond.Column.Table.TableName)
								sameNamedTable = GetOriginalTable(rc.Table);
						}
					}
					else if (m_DataSet.Tables.Count == 1)
					{
						DataTable onlyTable = m_DataSet.Tables[0];
						if (onlyTable != null && cond.Column != null && onlyTable != cond.Column.Table && onlyTable.TableName == cond.Column.Table.TableName)
							sameNamedTable = GetOriginalTable(onlyTable);
					}

					// Rebinds the condition to the column of the same name in the same-named
					// table, keeping its operator, expression, comparison and value.
					if (!tableFound && sameNamedTable != null)
						resConds.Add(new CCondition(cond.LogicalOperator, cond.Expression, sameNamedTable.Columns[cond.Column.ColumnName], cond.Comparision, cond.Value));
					else
						resConds.Add(cond);
				}
				// Init emptied the list, so after Prepare it holds exactly these conditions.
				m_AddsCond.AddRange(resConds);
			}

			// Null entries are dropped.
			if (orderedCols != null && orderedCols.Count > 0)
			{
				foreach (IOrderedCol oc in orderedCols)
				{
					if (oc != null)
						m_Order.Add(oc);
				}
			}

			// Visits each aliased table once, filing its aggregates, grouping and select items
			// under that table's alias.
			foreach (DataTable table in m_TableAliasName.Keys)
			{
				SortedDictionary<string, IAggregate> tableAggregates = new SortedDictionary<string, IAggregate>();
				if (aggregates != null && aggregates.Count > 0)
				{
					foreach (IAggregate agg in aggregates)
					{
						// Aggregates are matched to the table by reference; two aggregates on the
						// same column of one table, with names compared after ToUpper, make
						// SortedDictionary.Add throw ArgumentException.
						if (agg != null && agg.Table == GetOriginalTable(table))
							tableAggregates.Add(agg.AggregatedColumn.ColumnName.ToUpper(), agg);
					}
					if (tableAggregates.Count > 0)
						m_Aggregate.Add(GetTableAliasName(table), tableAggregates);
				}

				// Explicit grouping columns are filed only for tables that own at least one of
				// them.
				if (groupColumns != null && groupColumns.Count > 0)
				{
					List<IGrouppingColumn> tableGroups = new List<IGrouppingColumn>();
					foreach (IGrouppingColumn gc in groupColumns)
					{
						if (gc != null && gc.Table == GetOriginalTable(table))
							tableGroups.Add(gc);
					}
					if (tableGroups.Count > 0)
						m_Grouping.Add(GetTableAliasName(table), tableGroups);
				}
				else if (aggregates != null && aggregates.Count > 0 && !m_Grouping.ContainsKey(GetTableAliasName(table)))
				{
					// Every non-aggregated column of the table is grouped
					List<IGrouppingColumn> implicitGroups = new List<IGrouppingColumn>();
					// Each result column of this table that is not aggregated becomes a group
					// column.
					if (resultColumns != null)
					{
						foreach (IResultColumn rc in resultColumns)
						{
							if (rc != null && rc.Table == GetOriginalTable(table) && !tableAggregates.ContainsKey(rc.Column.ColumnName.ToUpper()))
								implicitGroups.Add(new CGrouppingColumn(rc));
						}
					}
					else if (tableAggregates.Count < table.Columns.Count)
					{
						foreach (DataColumn dc in table.Columns)
						{
							if (!tableAggregates.ContainsKey(dc.ColumnName.ToUpper()))
								implicitGroups.Add(new CGrouppingColumn(dc));
						}
					}
					// The entry is added even when the list is empty.
					m_Grouping.Add(GetTableAliasName(table), implicitGroups);
				}

				// Select items are filed once per alias, and only result columns with a DataColumn
				// are taken; column-less ones are handled after the loop.
				if (resultColumns != null && resultColumns.Count > 0)
				{
					List<IResultColumn> tableResCols = null;
					if (!m_SelectItem.TryGetValue(GetTableAliasName(table), out tableResCols))
					{
						tableResCols = new List<IResultColumn>();
						foreach (IResultColumn rc in resultColumns)
						{
							if (rc != null && rc.Column != null && rc.Table == GetOriginalTable(table))
								tableResCols.Add(rc);
						}
						m_SelectItem.Add(GetTableAliasName(table), tableResCols);
					}
				}

				// Each aliased table is passed to DALMaker.MoveAttrs2ExtendedProp again on every
				// pass of the outer loop.
				foreach (DataTable aliasedTable in m_TableAliasName.Keys)
					DALMaker.MoveAttrs2ExtendedProp(aliasedTable);
			}

			// Runs after the per-table loop because these result columns cannot match any table;
			// an empty-string key sorts first in the SortedDictionary.
			if (resultColumns != null)
			{
				// Result columns without a data column are kept under an empty alias
				List<IResultColumn> noColumnResCols = new List<IResultColumn>();
				foreach (IResultColumn rc in resultColumns)
				{
					if (rc != null && rc.Column == null)
						noColumnResCols.Add(rc);
				}
				if (noColumnResCols.Count > 0)
				{
					if (m_SelectItem.ContainsKey(String.Empty))
						m_SelectItem[String.Empty].AddRange(noColumnResCols);
					else
						m_SelectItem.Add(String.Empty, noColumnResCols);
				}
			}
		}

		#region Permissions and security and ssimas
		/// <summary>
		/// Resolves the column's table to its original, because aliases are keyed by originals, and
		/// throws with the table and column names when no alias exists.
		/// </summary>
		private void _checkAliasses(DataColumn dc)
		{
			DataTable realTable = GetOriginalTable(dc.Table);
			if (!TableAliasName.ContainsKey(realTable))
			{
				throw new CDALReqestIsInvalidException(DALResource.AliasesTableInvalid, dc.Table.TableName, dc.ColumnName);
			}
		}

		/// <summary>
		/// Checks that every column referenced by joins, conditions, ordering, aggregates and
		/// select items belongs to an aliased table, throwing on the first one that does not.
		/// </summary>
		public void Validate()
		{
			if (_Fk != null)
			{
				foreach (IJoinCriteria j in _Fk)
				{
					foreach (DataColumn dc in j.ChildColumns)
					{
						_checkAliasses(dc);
					}
					foreach (DataColumn dc in j.ParentColumns)
					{
						_checkAliasses(dc);
					}
				}
			}
			if (AddsCond != null && AddsCond.Count > 0)
			{
				// Only the top-level conditions are visited; nested Conditions are not walked.
				foreach (ICondition c in AddsCond)
				{
					// A condition with SSOperationType.None as its comparison is not checked.
					if (c.Column != null && c.Comparision != SSOperationType.None)
						_checkAliasses(c.Column);
				}
			}
			if (Order != null)
			{
				foreach (IOrderedCol oc in Order)
				{
					if (oc.Column != null)
						_checkAliasses(oc.Column);
				}
			}
			if (Aggregate != null && Aggregate.Count > 0)
			{
				foreach (SortedDictionary<string, IAggregate> agg in Aggregate.Values)
				{
					foreach (IAggregate iAgg in agg.Values)
					{
						_checkAliasses(iAgg.AggregatedColumn);
					}
				}
			}
			if (SelectItem != null && SelectItem.Count > 0)
			{
				foreach (List<IResultColumn> resCol in SelectItem.Values)
				{
					foreach (IResultColumn rc in resCol)
					{
						if (rc.Column != null)
							_checkAliasses(rc.Column);
					}
				}
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Turns an alias back into its table name, for example "Orders0" into "Orders"; a string
		/// that is not a known alias comes back unchanged.
		/// </summary>
		public string GetTableNameForAlias(string strAliasName)
		{
			if (m_TableNameAliasName.ContainsKey(strAliasName))
				return m_TableNameAliasName[strAliasName];
			else
				return strAliasName;
		}

		/// <summary>
		/// Returns the alias for a table, creating it on first use as the table name followed by
		/// the number of aliases already known; a null table gives the empty string.
		/// </summary>
		private string GetTableAliasName(DataTable dataTbl)
		{
			if (dataTbl == null)
				return string.Empty;
			// A clone and its source must share one alias, so the lookup always uses the original.
			dataTbl = GetOriginalTable(dataTbl);
			if (!m_TableAliasName.ContainsKey(dataTbl))
			{
				// Duplicated table names are not allowed inside the same SQL select.
				m_TableAliasName[dataTbl] = dataTbl.TableName + m_TableAliasName.Count.ToString();
				m_TableNameAliasName[m_TableAliasName[dataTbl]] = dataTbl.TableName;
			}
			return m_TableAliasName[dataTbl];
		}

		/// <summary>
		///   Specifies required additional parameters of the query.
		/// </summary>
		/// <remarks>
		/// For example, if query parameters contain ResultSetModifiers.RowCount, then the query will also return the number of rows.
		/// </remarks>
		public ResultSetModifiers ResultModifier
		{
			get { return m_resultModifier; }
			set { m_resultModifier = value; }
		}

		/// <summary>
		///   Gest/sets the data table in the context of which is valid the request.
		/// </summary>
		/// <remarks>
		/// Thedata table can be specialised dinamically by the data access layer infrastructure,
		/// in order to help the infrastructure to identify the context.
		/// </remarks>
		public virtual DataTable ActReference
		{
			get { return m_DataTable; }
			internal set { m_DataTable = value; }
		}

		public DataTable ExecutingEntity
		{
			get { return m_ExecutingEntity; }
			internal set { m_ExecutingEntity = value; }
		}

		/// <summary>
		///   Gets the holding for the results data set.
		/// </summary>
		public DataSet DataSet
		{
			get { return m_DataSet; }
			internal set { m_DataSet = value; }
		}

		/// <summary>
		///   Gets the name of the command to be performed.
		/// </summary>
		public string Command
		{
			get { return m_Command; }
			internal set { m_Command = value; }
		}

		/// <summary>
		/// Starts at -1 from Init, or at the source's value for a copied request.
		/// </summary>
		public int RowsToRetrieve
		{
			get { return m_RowsToRetrieve; }
			set { m_RowsToRetrieve = value; }
		}

		/// <summary>
		/// Exposes the live list, so changes through it alter this request directly.
		/// </summary>
		public IList<ICondition> AddsCond
		{
			get { return m_AddsCond; }
		}

		// Using List<> for performance
		internal List<ICondition> _AddsCond
		{
			get { return m_AddsCond; }
		}

		/// <summary>
		/// Live list; Prepare adds only the non-null ordered columns.
		/// </summary>
		public List<IOrderedCol> Order
		{
			get { return m_Order; }
		}

		/// <summary>
		///   The delegate method that will called once the operation is performed
		///   in order to give the results and return the result specifics.
		/// </summary>
		public DALResultHandler AsyncOpFinishedEvent
		{
			get { return m_AsyncOpFinishedEvent; }
			set { m_AsyncOpFinishedEvent = value; }
		}

		/// <summary>
		/// Alias to a dictionary of aggregates keyed by upper-cased column name.
		/// </summary>
		public IDictionary<string, SortedDictionary<string, IAggregate>> Aggregate
		{
			get { return m_Aggregate; }
		}

		public IDictionary<string, List<IGrouppingColumn>> Grouping
		{
			get { return m_Grouping; }
		}

		public IDictionary<string, List<IResultColumn>> SelectItem
		{
			get { return m_SelectItem; }
			// The setter copies only the outer dictionary, so the lists inside stay shared with
			// the caller.
			internal set { m_SelectItem = new SortedDictionary<string, List<IResultColumn>>(value); }
		}

		/// <summary>
		/// Live join list; Merge appends to a copy's list.
		/// </summary>
		public IList<IJoinCriteria> Fk
		{
			get { return m_Fk; }
		}

		// Using List<> for performance
		internal List<IJoinCriteria> _Fk
		{
			get { return m_Fk; }
		}

		public DALParameterCollection Parameters
		{
			get { return m_Params; }
		}


		public bool CreateParametersForColumns
		{
			get { return m_CreateParametersForColumns; }
			set { m_CreateParametersForColumns = value; }
		}

		/// <summary>
		/// Gets the modules codes for this request execution. If none, the request is executed for all modules. 
		/// </summary>
		public ICollection<string> ModulesCodes
		{
			get { return m_ModulesCodes; }
			set { m_ModulesCodes = value; }
		}


		#region Various static generators of join, result columns for methods with params DataTable[]
		/// <summary>
		///   Returns a list of parent-child relations from the given data relations collection.
		/// </summary>
		static public List<IJoinCriteria> GetJoins(IEnumerable<DataRelation> dataRelations)
		{
			List<IJoinCriteria> res = new List<IJoinCriteria>();
			foreach (DataRelation r in dataRelations)
				res.Add(new CJoinCriteria(r));

			return res;
		}

		/// <summary>
		///   Creates a list of result columns (possibly including all the collumns) of the given tables.
		/// </summary>
		static public List<IResultColumn> GetResCols(params object[] columnSource)
		{
			return GetResCols(false, columnSource);
		}

		/// <summary>
		///   Creates a list of result columns (possibly including all the collumns) of the given tables.
		/// </summary>
		static public List<IResultColumn> GetResCols(bool setAlias, params object[] columnSource)
		{
			List<IResultColumn> res = new List<IResultColumn>();
			foreach (object o in columnSource)
			{
				if (o is DataTable)
				{
					foreach (DataColumn dc in (o as DataTable).Columns)
						res.Add(new CResultColumn(dc));
				}
				else if (o is DataColumn)
					res.Add(new CResultColumn(o as DataColumn));
				else if (o is IResultColumn)
					res.Add(o as IResultColumn);
			}

			// Alias is overwritten with the column name, including on IResultColumn objects passed
			// in by the caller.
			if (setAlias)
			{
				foreach (IResultColumn rc in res)
					rc.Alias = rc.Column.ColumnName;
			}

			return res;
		}
		#endregion Various static generators of join, result columns for methods with params DataTable[]

		#region WCF !!! convert to properties ?
		#region OLD 
		/// <summary>
		/// Empty string when the request has no DataSet.
		/// </summary>
		public static string DataSetName(IDALRequest r)
		{
			if (r.DataSet == null)
				return "";
			return r.DataSet.DataSetName;
		}
		public static string TableName(IDALRequest r)
		{
			if (r.ActReference == null)
				return "";
			return r.ActReference.TableName;
		}
		/// <summary>
		/// Joins both names with a dot; with no executing table, a DataSet named "Main" gives
		/// "Main.".
		/// </summary>
		public static string DataSetTableName(IDALRequest r)
		{
			return EVRIVIKUtility.FormatString("{0}.{1}", DataSetName(r), TableName(r));
		}
		#endregion

		/// <summary>
		/// Replacing this map changes what Validate and Prepare's alias lookups see.
		/// </summary>
		public Dictionary<DataTable, string> TableAliasName
		{
			get { return m_TableAliasName; }
			set { m_TableAliasName=value; }
		}

		public Dictionary<DataTable, DataTable> CloneTables
		{
			get { return m_CloneTable; }
			set { m_CloneTable = value; }
		}

		public SortedDictionary<string, string> TableNameForAlias
		{
			get { return m_TableNameAliasName; }
			set { m_TableNameAliasName = value; }
		}

		/// <summary>
		/// Built through the copy constructor, so the clone shares the DataSet, the tables and the
		/// inner collections with this request.
		/// </summary>
		public CDALRequest Clone()
		{
			CDALRequest res = new CDALRequest(this);

			return res;
		}

		/// <summary>
		/// Merges the current tables into ds, then rekeys the clone and alias maps: a key that
		/// belonged to the old DataSet and has a same-named table in ds is replaced by that table,
		/// and every other key is kept. Alias strings do not change, so TableNameForAlias and
		/// SelectItem stay valid.
		/// </summary>
		public void ReplaceDataSet(DataSet ds)
		{
			// MissingSchemaAction.Add brings the clone tables over under their alias names, so a
			// clone "Orders0" is found again by name in ds.
			ds.Merge(m_DataSet, false, MissingSchemaAction.Add);

			if (m_DataSet != null)
			{
				var aliases=m_CloneTable;
				m_CloneTable = new Dictionary<DataTable, DataTable>();
				foreach (var kvp in aliases)
				{
					if (m_DataSet.Tables.IndexOf(kvp.Key) >= 0 && ds.Tables.Contains(kvp.Key.TableName))
					{
						var t = ds.Tables[kvp.Key.TableName];
						m_CloneTable.Add(t, kvp.Value);
					}
					else
					{
						m_CloneTable.Add(kvp.Key, kvp.Value);
					}
				}
				var aliases2 = m_TableAliasName;
				m_TableAliasName = new Dictionary<DataTable, string>();
				foreach (var kvp in aliases2)
				{
					if (m_DataSet.Tables.IndexOf(kvp.Key) >= 0 && ds.Tables.Contains(kvp.Key.TableName))
					{
						var t = ds.Tables[kvp.Key.TableName];
						m_TableAliasName.Add(t, kvp.Value);
					}
					else
					{
						m_TableAliasName.Add(kvp.Key, kvp.Value);
					}
				}
			}
			DataSet oldDataSet = m_DataSet;
			m_DataSet = ds;

			// The act reference is rebound the same way; ExecutingEntity is left as it is.
			if (m_DataTable != null && oldDataSet != null)
			{
				if (oldDataSet.Tables.IndexOf(m_DataTable) >= 0 && ds.Tables.Contains(m_DataTable.TableName))
					m_DataTable = ds.Tables[m_DataTable.TableName];
			}
		}

		internal bool CompareTablesByName(DataTable t1, DataTable t2)
		{
			// String.CompareTo compares using the current culture.
			return t1.TableName.CompareTo(t2.TableName) == 0;
		}

		internal bool CompareTablesByRef(DataTable t1, DataTable t2)
		{
			return t1 == t2;
		}

		/// <summary>
		/// Rebuilds a condition tree: a column whose table matches dt is swapped for dt's column of
		/// the same name, other columns are kept, and sub-conditions are rebuilt recursively with
		/// the same rule.
		/// </summary>
		internal ICondition AddCondition(ICondition cond, DataTable dt, CompareTables compare)
		{
			CCondition newCond = null;
			if (cond.Column != null && compare(cond.Column.Table, dt))
				newCond = new CCondition(dt.Columns[cond.Column.ColumnName], cond.Comparision, cond.Value);
			else
				newCond = new CCondition(cond.Column, cond.Comparision, cond.Value);

			foreach (ICondition ccond in cond.Conditions)
			{
				newCond.Conditions.Add(AddCondition(ccond, dt, compare));
			}

			return newCond;
		}
		/// <summary>
		/// Merges by table name.
		/// </summary>
		public CDALRequest Merge(IJoinCriteria[] extraJoins)
		{
			return Merge(extraJoins, MergeType.ByTableName);
		}

		/// <summary>
		/// Returns a copy of this request with the extra joins appended; this request is not
		/// changed. An unknown merge type falls back to comparing by name.
		/// </summary>
		public CDALRequest Merge(IJoinCriteria[] extraJoins, MergeType mType)
		{
			CDALRequest newReq = new CDALRequest(this);

			CompareTables compTables=null;
			switch (mType)
			{
				case MergeType.ByTableName:
					compTables = new CompareTables(CompareTablesByName);
					break;
				case MergeType.ByTableReference:
					compTables = new CompareTables(CompareTablesByRef);
					break;
				default:
					compTables = new CompareTables(CompareTablesByName);
					break;
			}


			foreach (IJoinCriteria jcrit in extraJoins)
			{
				DataTable matched = null;
				// Takes the first existing join whose parent table matches the new join's parent
				// table.
				foreach (IJoinCriteria crit in newReq.m_Fk)
				{
					if (compTables(crit.ParentTable,jcrit.ParentTable))
					{
						matched = crit.ParentTable;
						break;
					}
				}
				if (matched == null)
				{
					// No match: the join is appended as it is.
					newReq.m_Fk.Add(jcrit);
				}
				else
				{
					// On a match, the parent columns are looked up by name in the matched table,
					// so the new join points at the table already used by this request.
					List<DataColumn> parCols = new List<DataColumn>();
					foreach (DataColumn dc in jcrit.ParentColumns)
					{
						parCols.Add(matched.Columns[dc.ColumnName]);
					}

					List<DataColumn> childCols = new List<DataColumn>();
					foreach (DataColumn dc in jcrit.ChildColumns)
					{
						// Child columns on the matched table are rebound the same way; others stay
						// as given.
						if (compTables(dc.Table,matched))
							childCols.Add(matched.Columns[dc.ColumnName]);
						else
							childCols.Add(dc);
					}

					List<ICondition> conList = new List<ICondition>();
					foreach (ICondition cond in jcrit.Conditions)
					{
						conList.Add(AddCondition(cond, matched, compTables));
					}

					// The rebound join is appended next to the existing one. The copy gives no
					// alias to tables that were not aliased already, so Validate on the result
					// only passes if their columns' tables are in TableAliasName.
					newReq.m_Fk.Add(new CJoinCriteria(parCols.ToArray(), childCols.ToArray(), jcrit.JoinType, conList.ToArray()));
				}
			}

			return newReq;
		}

		/// <summary>
		/// Short description for logs; any part that is missing is shown as "null".
		/// </summary>
		public override string ToString()
		{
			string noVal = "null";
			string ds = DataSet != null ? DataSet.DataSetName : noVal;
			string act = ActReference != null ? DALFExec.TableNaming(ActReference) : noVal;
			string exe = ExecutingEntity != null ? DALFExec.TableNaming(ExecutingEntity) : noVal;

			return EVRIVIKUtility.FormatString("Command='{0}', ExecutingEntity='{1}', ActReference='{2}', DataSet='{3}'", Command, exe, act, ds);
		}
		#endregion
	}

}
