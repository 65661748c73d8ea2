using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.Lists
{
    /// <summary>
    /// Interface for manipulating with selected lines of card index.
    /// </summary>
    public interface ISelectedRowsProvider
    {
        /// <summary>
        /// Gets the selected rows iterator.
        /// </summary>
        /// <value>The selected rows.</value>
        IEnumerable<int> GetSelectedRowsIterator();

        /// <summary>
        /// Selected row ids as a list.
        /// </summary>
        List<int> GetSelectedRowsId();

        /// <summary>
        /// Number of selected rows.
        /// </summary>
        int SelectedRowsCount { get; }
    }
}
