namespace PrilaDex.App.Interfaces.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Enums;

    /// <summary>
    /// Interface for accessing the card index grid.
    /// </summary>
    public interface ICardIndexGrid : ICurrentRowProvider, ISelectedRowsProvider, IListRefresh,
        ICardIndexLinkInfo, IUniqueElement
    {
        /// <summary>
        /// Performs action  each selected row.
        /// Action takes two arguments - row handle and row value.
        /// </summary>
        /// <param name="iteration">The action.</param>
        void UseSelectedRows(Action<int, IEnumerable<object>> iteration);

        /// <summary>
        /// Performs action for each selected row id.
        /// </summary>
        /// <param name="iteration">The action.</param>
        void UseSelectedRowsId(Action<IEnumerable<int>> iteration);

        /// <summary>
        /// Performs action for each selected row (as query filter for sql query generation).
        /// </summary>
        /// <param name="iteration">The action.</param>
        void UseSelectedRowsId(Action<ICardIndexQueryFilter> iteration);

        /// <summary>
        /// Gets the selection status.
        /// </summary>
        /// <value>The selection status.</value>
        SelectionStatus SelectionStatus { get; }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        void ClearSelection();

        /// <summary>
        /// Resets the selection.
        /// </summary>
        void ResetSelection();

        /// <summary>
        /// Sets the focus on card index grid.
        /// </summary>
        /// <returns>True if focus was successfully setted.</returns>
        bool SetFocus();

        /// <summary>
        /// Returns sql expression of the selected rows in dwelling form: e.g.: ID IN (...).
        /// </summary>
        /// <returns></returns>
        string GetSelectionFilter();

        /// <summary>
        /// Gets a value indicating whether all rows selected.
        /// </summary>
        /// <value><c>true</c> if all rows selected; otherwise, <c>false</c>.</value>
        bool AllRowsSelected { get; }
	
				/// <summary>
				/// Gets a value indicating whether card index grid is text filter is active.
				/// </summary>
				/// <value><c>true</c> ifcard index grid is text filter is active; otherwise, <c>false</c>.</value>
				bool IsTextFilterActive { get; }

				/// <summary>
				/// Gets a value indicating whether card index grid is text filter is active.
				/// </summary>
				/// <value><c>true</c> ifcard index grid is text filter is active; otherwise, <c>false</c>.</value>
				bool IsCustomFilterActive { get; }

				/// <summary>
				/// Gets a value indicating whether card index grid is any filter is active.
				/// </summary>
				/// <value><c>true</c> ifcard index grid is text filter is active; otherwise, <c>false</c>.</value>
				bool IsFilterActive { get; }

				/// <summary>
				/// Gets filter sql expression.
				/// </summary>
				/// <returns></returns>
				string GetActiveSqlFilter(bool selected);

				/// <summary>
				/// SQL subquery of row ids named by idColumnName; selected limits it to the
				/// selected rows.
				/// </summary>
				string PrepareSqlSubquery(bool selected, string idColumnName);

				/// <summary>
				/// Same subquery with text for function parameters added.
				/// </summary>
				string PrepareSqlSubqueryWithParameters(bool selected, string idColumnName, string functionParameters);

				/// <summary>
				/// Gets the first visible row id.
				/// </summary>
				/// <returns></returns>
				int GetFirstVisibleRowId();

				/// <summary>
				/// Gets the first visible row id (uses filter model).
				/// </summary>
				/// <param name="client">The list navigation client.</param>
				/// <returns></returns>
				int GetFirstVisibleRowId(IListNavigationClient client);

				/// <summary>
				/// Gets the previous visible row id.
				/// </summary>
				/// <param name="id">The id.</param>
				/// <returns></returns>
				int GetPreviousVisibleRowId(int id);

				/// <summary>
				/// Gets the previous visible row id (uses filter model).
				/// </summary>
				/// <param name="id">The id.</param>
				/// <param name="client">The list navigation client.</param>
				/// <returns></returns>
				int GetPreviousVisibleRowId(int id, IListNavigationClient client);

				/// <summary>
				/// Gets the next visible row id.
				/// </summary>
				/// <param name="id">The id.</param>
				/// <returns></returns>
				int GetNextVisibleRowId(int id);

				/// <summary>
				/// Gets the next visible row id (uses filter model).
				/// </summary>
				/// <param name="id">The id.</param>
				/// <param name="client">The list navigation client.</param>
				/// <returns></returns>
				int GetNextVisibleRowId(int id, IListNavigationClient client);

				/// <summary>
				/// Gets the last visible row id.
				/// </summary>
				/// <returns></returns>
				int GetLastVisibleRowId();

				/// <summary>
				/// Gets the last visible row id (uses filter model).
				/// </summary>
				/// <param name="client">The list navigation client.</param>
				/// <returns></returns>
				int GetLastVisibleRowId(IListNavigationClient client);

				/// <summary>
				/// Gets the row position (absolute) on card index (one of First, Last, Inner, Outer, Hidden)
				/// </summary>
				/// <param name="id">The id.</param>
				/// <returns></returns>
				CardIndexPosition GetRowPositionType(int id);
				/// <summary>
				/// Raised when rows are shown or hidden.
				/// </summary>
				event EventHandler RowVisibilityChanged;
				/// <summary>
				/// Raised when the selection changes.
				/// </summary>
				event EventHandler RowSelectionChanged;
				/// <summary>
				/// Raised when the current row changes.
				/// </summary>
				event EventHandler CurrentRowChanged;

				/// <summary>
				/// Gets or sets the name of the identifier column.
				/// </summary>
				/// <value>
				/// The name of the identifier column.
				/// </value>
				string IdentifierColumnName { get; set; }

        /// <summary>
        /// Sort order of the grid as text.
        /// </summary>
        string GetColumnsSort();
				/// <summary>
				/// Descriptions of the sorted columns.
				/// </summary>
				string[] GetSortColumnsDescriptions();
    }

	/// <summary>
	/// Interface for accessing card index
	/// </summary>
	public interface ICardIndexGridWithFilter 
	{
		/// <summary>
		/// idColumnName defaults to null, leaving the column choice to the implementation.
		/// </summary>
		string PrepareSqlSubquery( bool selected, string idColumnName = null );
		/// <summary>
		/// Query that returns row identifiers.
		/// </summary>
		string PrepareSqlQueryForIdentifiers( bool selected );

		/// <summary>
		/// Prepares the filter for SQL query.
		/// </summary>
		/// <param name="selected">if set to <c>true</c> [selected].</param>
		/// <returns></returns>
		ICardIndexQueryFilter PrepareFilterForSqlQuery( bool selected );
	}
}
