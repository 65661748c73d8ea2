/*
 * Base for typed filter rules behind the untyped ICardIndexFilterRule interface. The explicit
 * interface members report TFilterItem as the filter type and forward to the abstract typed
 * CanApply and Apply. CanApply answers false for data that is not AppliableFilterData<TFilterItem,
 * TFilterValue>. Apply casts directly and throws InvalidCastException on other data, so callers
 * check CanApply first. RuleSetName defaults to an empty string.
 */
using System;
using PrilaDex.App.Interfaces.FilterRules;

namespace PrilaDex.Common.Interfaces.CardIndex.FilterRules
{
	public abstract class CardIndexFilterRuleBase<TFilterItem, TFilterValue> : ICardIndexFilterRule
		where TFilterItem: class
	{
		public abstract int Order { get; }

		public virtual string RuleSetName => string.Empty;

		Type ICardIndexFilterRule.FilterType => typeof(TFilterItem);


		bool ICardIndexFilterRule.CanApply(App.Interfaces.FilterRules.IAppliableFilterData data)
		{
			return data is AppliableFilterData<TFilterItem, TFilterValue> filterData && CanApply(filterData);
		}

		FilterRuleResult ICardIndexFilterRule.Apply(App.Interfaces.FilterRules.IAppliableFilterData data)
		{
			return Apply((AppliableFilterData<TFilterItem, TFilterValue>)data);
		}


		protected abstract bool CanApply<TData>(TData data)
			where TData: AppliableFilterData<TFilterItem, TFilterValue>;

		protected abstract FilterRuleResult<TFilterItem> Apply<TData>(TData data)
			where TData : AppliableFilterData<TFilterItem, TFilterValue>;

	}
}
