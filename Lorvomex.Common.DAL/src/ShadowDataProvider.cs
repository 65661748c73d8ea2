/*
 * Delegate mapping each given row to its shadow copy of the chosen columns.
 */
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;


namespace Lorvomex.Common.DAL
{
    public delegate IResult ShadowDataProvider(IEnumerable<DataColumn> columnsToBeShadowed, out Dictionary<DataRow,IRowShadowData> shadowedRows, params DataRow[] rows);
}
