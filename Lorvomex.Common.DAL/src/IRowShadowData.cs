using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Snapshot of the row values from the database, used to compare against a DataRow.
    /// </summary>
    [ComVisible(false)]
    public interface IRowShadowData : IComparable<DataRow>
    {
        //Use column.ColumnName or column.Caption to retrieve value
        //But watch out - if columns have the same name or caption - one would overwrite the other. Solution - specify unique RowIdentification property while calling GetCurrentDbRowsShadowData(). Then this value will be used to retrieve value instead of ColumnName or Column...
        Dictionary<string, object> RowValues { get; }

        /// <summary>
        /// Time the row was captured or last changed.
        /// </summary>
        DateTime TimeStamp { get; }
        /// <summary>
        /// User who last modified the row.
        /// </summary>
        string ModifiedBy { get; }
    }
}
