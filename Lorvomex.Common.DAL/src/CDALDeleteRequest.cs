/*
 * Builds delete requests by passing the reserved delete command and the target DataTable to
 * CDALRequest, with either plain conditions or join criteria plus conditions; the remaining
 * request parts are null with ResultSetModifiers.None.
 */
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{  
    public class CDALDeleteRequest : CDALRequest, IDALRequest
    {
        public CDALDeleteRequest(DataTable entity, params ICondition[] conds)
            : base("EVRIVIKReservedCommandDelete", entity, conds, null, null, null, ResultSetModifiers.None)
        {

        }

        public CDALDeleteRequest(DataTable entity, ICollection<IJoinCriteria> joins, ICollection<ICondition> conds)
            : base("EVRIVIKReservedCommandDelete", entity, null, null, joins, conds, null, null, null, ResultSetModifiers.None)
        {

        }
    }
}
