/*
 * Runs the three declared card-index group rules the way the filter side bar does and checks which
 * filters stay selected. Filter builds a filter with a given id and group. Tick resolves the rules
 * for CardIndexFilter under the declaration rule set, runs them on the selection plus the ticked
 * filter, and returns the typed result.
 */
using System;
using System.Linq;
using PrilaDex.App.Interfaces.FilterRules;
using PrilaDex.Common.Application.FilterRules.Core;
using PrilaDex.Common.Application.FilterRules.Declarations;
using PrilaDex.Common.Interfaces.CardIndex.FilterRules;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Entities.Helpers;
using Xunit;

namespace Backend.Tests.CommonApplication
{
	/// <summary>
	/// The filter side bar's group rules (no WPF needed): ticking a filter keeps only the selected filters of its group.
	/// </summary>
	public class SideBarFilterRulesTests
	{
		private static CardIndexFilter Filter(int id, CardIndexFilterGroup group)
		{
			return new CardIndexFilter { Id = id, Name = "F" + id, FilterFields = "[Id] = " + id, FilterGroup = group };
		}

		private static FilterRuleResult<CardIndexFilter> Tick(CardIndexFilter[] selected, CardIndexFilter ticked)
		{
			ICardIndexFilterRule[] declared =
			{
				new DeclarationCardIndexLinkGroupSelectedRule(),
				new DeclarationCardIndexSystemGroupSelectedRule(),
				new DeclarationCardIndexCustomGroupSelectedRule(),
			};
			// Each resolver returns its rule only for CardIndexFilter and that rule's own set
			// name, and null otherwise; the provider gathers the rules whose resolver answers for
			// the declaration set.
			var resolvers = declared.Select(rule => (CardIndexFilterRuleResolver)((type, set) =>
				type == typeof(CardIndexFilter) && set == rule.RuleSetName ? rule : null)).ToArray();
			var rules = new CardIndexFilterRulesProvider(resolvers)
				.GetRulesFor(typeof(CardIndexFilter), DeclarationCardIndexGroupRulesBase.DeclarationRuleSetName);

			// As the side bar runs them for a ticked row of a group not yet selected: the selection with the ticked
			// filter, the filter, its new state.
			var data = new AppliableFilterData<CardIndexFilter, bool>(selected.Concat(new[] { ticked }), ticked, true);
			// Runs in RunnerMode.First; As gives the result back as filters, and WasApplied tells
			// whether a rule was applied.
			return new CardIndexFilterRulesRunner().Run(rules, data, RunnerMode.First).As<CardIndexFilter>();
		}

		[Fact]
		public void TickingACustomFilterDropsTheSelectedFiltersOfOtherGroups()
		{
			var current = Filter(1, CardIndexFilterGroup.Current);
			var custom = Filter(2, CardIndexFilterGroup.Custom);
			var link = Filter(3, CardIndexFilterGroup.LinkFilterGroup);

			// Current and link filters are selected and a custom one is ticked: only the custom
			// filter, id 2, remains.
			var result = Tick(new[] { current, link }, custom);

			Assert.True(result.WasApplied);
			Assert.Equal(new[] { 2 }, result.Result.Select(x => x.Id).ToArray());
		}

		[Fact]
		public void TickingACurrentFilterDropsTheCustomAndLinkFilters()
		{
			var current = Filter(1, CardIndexFilterGroup.Current);
			var custom = Filter(2, CardIndexFilterGroup.Custom);
			var link = Filter(3, CardIndexFilterGroup.LinkFilterGroup);

			// Custom and link filters are selected and a current one is ticked: only the current
			// filter, id 1, remains.
			var result = Tick(new[] { custom, link }, current);

			Assert.True(result.WasApplied);
			Assert.Equal(new[] { 1 }, result.Result.Select(x => x.Id).ToArray());
		}

		[Fact]
		public void ANotAppliedResultReadsAsNoFilters()
		{
			// A not-applied result reads as an empty collection, not null, so callers can
			// enumerate it without a check.
			var result = FilterRuleResult.NotApplied<CardIndexFilter>();

			Assert.False(result.WasApplied);
			Assert.Empty(result.Result);
		}

		[Fact]
		public void UntickingAppliesNoRule()
		{
			var current = Filter(1, CardIndexFilterGroup.Current);
			ICardIndexFilterRule rule = new DeclarationCardIndexSystemGroupSelectedRule();

			// The new state is false (unticking), so the rule reports it cannot apply.
			Assert.False(rule.CanApply(new AppliableFilterData<CardIndexFilter, bool>(new[] { current }, current, false)));
		}
	}
}
