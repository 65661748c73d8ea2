using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.Lists
{
    /// <summary>
    /// Interface for iterating inside a collection of selected rows.
    /// </summary>
    public interface ISelectedRowsIterator
    {
        /// <summary>
        /// Gets the selected rows.
        /// </summary>
        /// <value>The selected rows.</value>
        IEnumerable<object> SelectedRows { get; }

        /// <summary>
        /// Gets the selected row id.
        /// </summary>
        /// <value>The selected rows id.</value>
        IEnumerable<int> SelectedRowsId { get; }

        /// <summary>
        /// Number of selected rows.
        /// </summary>
        int SelectedRowsCount { get; }
    }
}
