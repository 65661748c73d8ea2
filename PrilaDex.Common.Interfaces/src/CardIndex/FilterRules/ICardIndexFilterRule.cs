/*
 * Filter rule keyed by a rule set name and a filter type, with an Order, a CanApply test and an
 * Apply that yields a FilterRuleResult.
 */
using System;
using PrilaDex.App.Interfaces.FilterRules;

namespace PrilaDex.Common.Interfaces.CardIndex.FilterRules
{
  public interface ICardIndexFilterRule
  {
    int Order { get; }

    string RuleSetName { get; }

    Type FilterType { get; }

    bool CanApply(IAppliableFilterData data);

    FilterRuleResult Apply(IAppliableFilterData data);
  }
}
