namespace Lorvomex.Common.DAL
{
    public static partial class DALMaker
    {
        /// <summary>
        /// Join read request without aggregates.
        /// </summary>
        public static CDALRequest MakeJoinReadRequest(System.Data.DataTable resdt, IResultColumn[] selectItem, IJoinCriteria[] fks,
            ICondition[] conditions, IOrderedCol[] orderedCols)
        {
            return MakeJoinReadRequest(resdt, selectItem, fks, conditions, orderedCols, null);
        }

        /// <summary>
        /// Join read request without ordering or aggregates.
        /// </summary>
        public static CDALRequest MakeJoinReadRequest(System.Data.DataTable resdt, IResultColumn[] selectItem, IJoinCriteria[] fks,
            ICondition[] conditions)
        {
            return MakeJoinReadRequest(resdt, selectItem, fks, conditions, null, null);
        }
    }
}
