using System.Data;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	///   Constructor forms of CJoinCriteria that its callers use and that the class does not declare;
	///   like the DataRelation form, a join given without its type is an inner join (LeftInner).
	/// </summary>
	public partial class CJoinCriteria
	{
		/// <summary>
		///   Inner join of the parent column with the child column, with the given join conditions.
		/// </summary>
		public CJoinCriteria(DataColumn parentCol, DataColumn childCol, params ICondition[] conds)
			: this(parentCol, childCol, SSJoinType.LeftInner, conds) { }

		/// <summary>
		///   Inner join of the parent columns with the child columns, with the given join conditions.
		/// </summary>
		public CJoinCriteria(DataColumn[] parentCols, DataColumn[] childCols, params ICondition[] conds)
			: this(parentCols, childCols, SSJoinType.LeftInner, conds) { }
	}
}
