using System;
using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.Lists
{
    /// <summary>
    /// Interface for iteration control inside card index grid, iterating through visible rows.
    /// </summary>
    public interface IVisibleRowsIterator
    {
        /// <summary>
        /// Gets the first visible row handle.
        /// </summary>
        /// <value>The first visible row handle.</value>
        /// <returns></returns>
        int FirstVisibleRowHandle();

        /// <summary>
        /// Gets the previous visible row handle.
        /// </summary>
        /// <param name="rowHandle">The row handle.</param>
        /// <returns></returns>
        int PreviousVisibleRowHandle(int rowHandle);

        /// <summary>
        /// Gets the next visible row handle.
        /// </summary>
        /// <param name="rowHandle">The row handle.</param>
        /// <returns></returns>
        int NextVisibleRowHandle(int rowHandle);

        /// <summary>
        /// Gets the last visible row handle.
        /// </summary>
        /// <value>The last visible row handle.</value>
        /// <returns></returns>
        int LastVisibleRowHandle();

			    /// <summary>
			    /// Row handles that match pred; collapsed rows are skipped unless traverseCollapsed
			    /// is true.
			    /// </summary>
			    List<int> GetRowHandles( Predicate<int> pred, bool traverseCollapsed = false ); 
			    /// <summary>
			    /// All row handles; collapsed rows are skipped unless traverseCollapsed is true.
			    /// </summary>
			    List<int> GetRowHandles( bool traverseCollapsed = false );
    }
}
