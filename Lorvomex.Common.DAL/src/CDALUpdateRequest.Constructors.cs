using System.Collections.Generic;
using System.Data;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Constructor forms of CDALUpdateRequest that their callers use (Lorvomex.Common.StructTree.Struct, Lorvomex.Common.Subjects) and that the class
    /// does not declare: the update names the selected columns itself and may join other tables (values taken from them).
    /// </summary>
    public partial class CDALUpdateRequest
    {
        public CDALUpdateRequest(DataTable entity, IUpdateItem[] updateItems, IResultColumn[] selectColumns, params IJoinCriteria[] joins)
            : base("EVRIVIKReservedCommandUpdate",
            entity,
            null,
            selectColumns,
            joins,
            null,
            null,
            null,
            null,
            ResultSetModifiers.None)
        {
            m_UpdateItems = new List<IUpdateItem>(updateItems);
        }

        /// <summary>
        /// Update with joined tables and conditions on them (Lorvomex.Common.Subjects: employees' and contractors' element
        /// attributes): the rest as in the full CDALRequest form.
        /// </summary>
        public CDALUpdateRequest(DataTable entity, IUpdateItem[] updateItems, IResultColumn[] selectColumns, ICollection<IJoinCriteria> joins,
            ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates,
            ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
            : base("EVRIVIKReservedCommandUpdate",
            entity,
            null,
            selectColumns,
            joins,
            conditions,
            orderedCols,
            aggregates,
            parameters,
            resultModifiers)
        {
            m_UpdateItems = new List<IUpdateItem>(updateItems);
        }
    }
}
