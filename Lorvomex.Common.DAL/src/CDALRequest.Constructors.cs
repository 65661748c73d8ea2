using System;
using System.Collections.Generic;
using System.Data;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	///   Constructor forms of CDALRequest that its callers use and that the class does not declare;
	///   each passes on to the full form with the parts left out set to null (no modifiers).
	/// </summary>
	public partial class CDALRequest
	{
		/// <summary>
		///   Returns a DAL request (SELECT) for the given data table with conditions, ordering and aggregates.
		/// </summary>
		public CDALRequest(DataTable dataTable, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates)
			: this(dataTable, conditions, orderedCols, aggregates, null, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) for the given data set with conditions, ordering and aggregates.
		/// </summary>
		public CDALRequest(DataSet dataSet, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates)
			: this(dataSet, conditions, orderedCols, aggregates, null, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request for the given command, data table, conditions and ordering.
		/// </summary>
		public CDALRequest(String command, DataTable dataTable, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols)
			: this(command, dataTable, conditions, orderedCols, null, null, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) for the joined data tables, without grouping or parameters.
		/// </summary>
		public CDALRequest(DataTable execTable, DataSet outDataSet, ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates)
			: this(execTable, outDataSet, resultColumns, joins, conditions, orderedCols, aggregates, null, null, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) for the given data table with conditions and ordering.
		/// </summary>
		public CDALRequest(DataTable dataTable, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols)
			: this(dataTable, conditions, orderedCols, null, null, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) for the joined data tables, without conditions.
		/// </summary>
		public CDALRequest(DataTable execTable, DataSet outDataSet, ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins)
			: this(execTable, outDataSet, resultColumns, joins, null, null, null, null, null, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) for the joined data tables with conditions, without ordering or aggregates.
		/// </summary>
		public CDALRequest(DataTable execTable, DataSet outDataSet, ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions)
			: this(execTable, outDataSet, resultColumns, joins, conditions, null, null, null, null, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) for the joined data tables with conditions and ordering, without aggregates.
		/// </summary>
		public CDALRequest(DataTable execTable, DataSet outDataSet, ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols)
			: this(execTable, outDataSet, resultColumns, joins, conditions, orderedCols, null, null, null, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) for the joined data tables with parameters, without modifiers.
		/// </summary>
		public CDALRequest(DataTable execTable, DataSet outDataSet, ICollection<IResultColumn> resultColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters)
			: this(execTable, outDataSet, resultColumns, joins, conditions, orderedCols, aggregates, null, parameters, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) of the given result columns of a data table, without modifiers.
		/// </summary>
		public CDALRequest(DataTable dataTable, ICollection<IResultColumn> resultColumns, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters)
			: this(dataTable, resultColumns, conditions, orderedCols, aggregates, parameters, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) of the given result columns of a data table with conditions, without modifiers.
		/// </summary>
		public CDALRequest(DataTable dataTable, ICollection<IResultColumn> resultColumns, ICollection<ICondition> conditions)
			: this(dataTable, resultColumns, conditions, null, null, null, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) of the given result columns of a data table with conditions and ordering, without modifiers.
		/// </summary>
		public CDALRequest(DataTable dataTable, ICollection<IResultColumn> resultColumns, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols)
			: this(dataTable, resultColumns, conditions, orderedCols, null, null, ResultSetModifiers.None) { }

		/// <summary>
		///   Returns a DAL request (SELECT) of result columns and aggregates; callers name the parts they give.
		/// </summary>
		public CDALRequest(ICollection<IResultColumn> resultColumns = null, ICollection<IAggregate> aggregates = null, ResultSetModifiers resultSetModifier = ResultSetModifiers.None)
			: this(resultColumns, null, null, null, aggregates, null, null, resultSetModifier) { }
	}
}
