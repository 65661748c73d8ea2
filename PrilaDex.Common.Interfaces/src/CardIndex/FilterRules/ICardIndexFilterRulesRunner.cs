/*
 * Runs a set of filter rules against one data item and yields a single FilterRuleResult under the
 * given RunnerMode.
 */
using System.Collections.Generic;
using PrilaDex.App.Interfaces.FilterRules;

namespace PrilaDex.Common.Interfaces.CardIndex.FilterRules
{
  public interface ICardIndexFilterRulesRunner
  {
    FilterRuleResult Run(
        IEnumerable<ICardIndexFilterRule> rules,
        IAppliableFilterData data,
        RunnerMode runnerMode);
  }
}
