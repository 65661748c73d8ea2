using System.Data;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	///   Column-array forms of CJoinCriteria that its callers (Lorvomex.Common.Users' permission reads) use without a
	///   join type; as with the DataRelation form, such a join is an inner join (LeftInner).
	/// </summary>
	public partial class CJoinCriteria
	{
		/// <summary>
		///   Inner join of the joined table to the parent table on the columns paired by position
		///   (the parent columns may come from tables joined before).
		/// </summary>
		public CJoinCriteria(DataTable parentTb, DataTable joinedTb, DataColumn[] parentCols, DataColumn[] childCols, params ICondition[] conds)
			: this(parentTb, joinedTb, parentCols, childCols, SSJoinType.LeftInner, conds) { }
	}
}
