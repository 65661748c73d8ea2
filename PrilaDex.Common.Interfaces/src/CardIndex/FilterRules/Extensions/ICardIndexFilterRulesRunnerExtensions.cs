/*
 * Gives the untyped rules runner a typed entry point. It throws ArgumentNullException for a null
 * runner, passes rules, data and mode unchanged, and converts the raw result with As<TFilterItem>.
 * TFilterItem and TFilterValue cannot be inferred from the arguments, so callers must supply all
 * three type arguments explicitly.
 */
using System;
using System.Collections.Generic;
using PrilaDex.App.Interfaces.FilterRules;

namespace PrilaDex.Common.Interfaces.CardIndex.FilterRules.Extensions
{
	public static class ICardIndexFilterRulesRunnerExtensions
	{
		public static FilterRuleResult<TFilterItem> Run<TData, TFilterItem, TFilterValue>(this ICardIndexFilterRulesRunner runner, IEnumerable<ICardIndexFilterRule> rules, TData data, RunnerMode runnerMode)
			where TData : AppliableFilterData<TFilterItem, TFilterValue>
			where TFilterItem : class
		{
			if(runner == null)
				throw new ArgumentNullException(nameof(runner));

			var rawResult = runner.Run(rules, data, runnerMode);

			// Only the type of the items is cast
			return rawResult.As<TFilterItem>();
		}

	}
}
