/*
 * Checks how CriterionCondition evaluates conditions on the new object. Checked results held in
 * Value are combined with And before Or, and a nested group counts as one term. Conditions on
 * stored data never comply on their own, and each ConditionOperator maps to a data-access
 * operation type.
 */
using System.Collections.Generic;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Defs;
using Xunit;

namespace Backend.Tests.Criteria
{
	public class CriterionConditionTests
	{
		/// <summary>
		/// In the lists below, the first condition gets SSLogic.None and each later one carries its
		/// link to the term before it.
		/// </summary>
		private static CriterionCondition Checked(bool complies, SSLogic logic)
		{
			// A condition about the new object carries its checked result in Value.
			return new CriterionCondition { NewObject = true, Value = complies, Logic = logic };
		}

		[Fact]
		public void AndBindsTighterThanOr()
		{
			// A and B or C, with B false: A and B fails, C decides.
			Assert.True(CriterionCondition.CheckNewComplies(new List<CriterionCondition>
				{ Checked(true, SSLogic.None), Checked(false, SSLogic.And), Checked(true, SSLogic.Or) }));
			Assert.False(CriterionCondition.CheckNewComplies(new List<CriterionCondition>
				{ Checked(true, SSLogic.None), Checked(false, SSLogic.And) }));
			// false and true or false: the And term is false, and false or false stays false, so
			// Or only helps when its own term is true.
			Assert.False(CriterionCondition.CheckNewComplies(new List<CriterionCondition>
				{ Checked(false, SSLogic.None), Checked(true, SSLogic.And), Checked(false, SSLogic.Or) }));
		}

		[Fact]
		public void GroupIsCheckedAsOneTermAndConditionsOnStoredDataDoNotComplyAlone()
		{
			CriterionCondition group = new CriterionCondition { Logic = SSLogic.And };
			group.Conditions = new List<CriterionCondition> { Checked(false, SSLogic.None), Checked(true, SSLogic.Or) };
			// The inner conditions read false or true, which is true, so the group as a whole
			// complies.
			Assert.True(group.NewComplies);

			CriterionCondition existing = new CriterionCondition { NewObject = false, FieldName = "Name" };
			Assert.False(existing.NewComplies);
			Assert.True(existing.AnyExisting);
			Assert.False(group.AnyExisting);
		}

		[Fact]
		public void OperatorsMapToDataAccessOperators()
		{
			CriterionCondition c = new CriterionCondition { FieldName = "Name" };
			c.Operator = ConditionOperator.GreaterEqual;
			Assert.Equal(SSOperationType.GreaterOrEqual, c.DALOperator);
			c.Operator = ConditionOperator.Different;
			Assert.Equal(SSOperationType.NotEqual, c.DALOperator);
			c.Operator = ConditionOperator.Starts;
			Assert.Equal(SSOperationType.Like, c.DALOperator);
			// A condition on the new object gives no data-access filter.
			c.NewObject = true;
			Assert.Equal(SSOperationType.None, c.DALOperator);
		}
	}
}
