/*
 * Exposes an untyped query over a messages list, together with descriptions of its dynamic
 * columns.
 */
using System.Linq;
using PrilaDex.App.Interfaces.DynamicDataAccess;

namespace PrilaDex.Common.ApplicationLayer.Interfaces
{
    public interface IMessagesListQueryableSource
    {
        IQueryable Query { get; }
        IColumnDynamicPropertyData[] ColumnDescriptions { get; }
    }
}
