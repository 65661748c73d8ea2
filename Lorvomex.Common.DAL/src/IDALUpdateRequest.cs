/*
 * Exposes the column-value items an update request applies.
 */
namespace Lorvomex.Common.DAL {
    using System.Collections.Generic;

    public interface IDALUpdateRequest
    {
        List<IUpdateItem> UpdateItems { get; }
    }
}
