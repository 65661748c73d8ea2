/*
 * Checks that CloneWithAnotherTable moves a condition onto the same-named column of another table,
 * while the clone keeps the very same expression instance and the escape character.
 */
using System.Data;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// Rebinding a condition to another table of the same name.
	/// </summary>
	public class CConditionTests
	{
		[Fact]
		public void CloneWithAnotherTable_KeepsExpressionAndEscape()
		{
			DataTable source = new DataTable("Contractors");
			source.Columns.Add("Name", typeof(string));
			DataTable target = new DataTable("Contractors");
			target.Columns.Add("Name", typeof(string));
			IExpression expression = new CExpression(ExpressionType.Replace, "-", "");
			CCondition condition = new CCondition(expression, source.Columns["Name"], SSOperationType.Like, "50!%%");
			// With "!" as the LIKE escape, "!%" in the pattern stands for a literal percent sign,
			// so losing the escape in the clone would change what the condition matches.
			condition.Escape = "!";

			ICondition clone = condition.CloneWithAnotherTable(target);

			Assert.Same(target.Columns["Name"], clone.Column);
			Assert.Same(expression, clone.Expression);
			Assert.Equal("!", clone.Escape);
		}
	}
}
