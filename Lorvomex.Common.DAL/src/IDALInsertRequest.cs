/*
 * Exposes the column-value items an insert request writes.
 */
namespace Lorvomex.Common.DAL {
    using System.Collections.Generic;

    public interface IDALInsertRequest
    {
        List<IInsertItem> InsertItems { get; }
    }
}
