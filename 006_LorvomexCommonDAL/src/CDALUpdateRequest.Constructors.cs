using System.Collections.Generic;
using System.Data;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Constructor form of CDALUpdateRequest that its callers use (Lorvomex.Common.StructTree.Struct) and that the class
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
    }
}
