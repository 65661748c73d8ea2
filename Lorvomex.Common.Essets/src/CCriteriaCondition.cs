/*
 * Wraps a column and comparison, or an existing condition, as a criteria condition, with NotEqual
 * as the default comparison.
 */
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using System.Data;

namespace Lorvomex.Common.Essets
{
	public class CCriteriaCondition : CCondition
	{  
		public CCriteriaCondition(DataColumn column, SSOperationType operation) : base(column, operation, null)
		{}
		
		/// <summary>
		/// Supplying only a column gives a NotEqual comparison.
		/// </summary>
		public CCriteriaCondition(DataColumn column) : this(column, SSOperationType.NotEqual)
		{}
		
		public CCriteriaCondition(ICondition condition) : base(condition)
		{}
		
	}
}
