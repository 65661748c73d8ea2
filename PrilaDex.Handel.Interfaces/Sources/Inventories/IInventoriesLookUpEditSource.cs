using System.Collections.Generic;
using PrilaDex.HandelBusinessLayer.Entities;

namespace PrilaDex.Handel.Interfaces.Sources.Inventories
{
    /// <summary>
    /// The source of warehouses for warehouse look-up editors, placed in resources and bound by
    /// name.
    /// </summary>
    public interface IInventoriesLookUpEditSource
    {
        /// <summary>
        /// The active warehouses of the logged-in user.
        /// </summary>
        IEnumerable<Inventory> AllUserActiveInventories { get; }
    }
}
