using System.Collections.Generic;
using System.Data.Common;

namespace PrilaDex.App.Interfaces.Lists
{
    /// <summary>
    /// Interface for visible and selected row index.
    /// </summary>
    public interface ISelectedVisibleItemsProvider
    {
        /// <summary>
        /// Gets the selected visible items ids.
        /// </summary>
        /// <value>The selected visible items ids.</value>
        IEnumerable<int> SelectedVisibleItemsIds { get; }

        /// <summary>
        /// Gets the first selected visible item.
        /// </summary>
        /// <value>The first selected visible item.</value>
        object FirstSelectedVisibleItem { get; }
    }
}
