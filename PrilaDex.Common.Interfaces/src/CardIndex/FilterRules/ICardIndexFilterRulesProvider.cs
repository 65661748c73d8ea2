/*
 * Returns filter rules either in full or selected by rule set name, by filter item type, or by
 * both at once, always as an IEnumerable of ICardIndexFilterRule.
 */
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Interfaces.CardIndex.FilterRules
{
  public interface ICardIndexFilterRulesProvider
  {
    IEnumerable<ICardIndexFilterRule> GetRules();

    IEnumerable<ICardIndexFilterRule> GetRulesFor(string ruleSetName);

    IEnumerable<ICardIndexFilterRule> GetRulesFor(Type filterItemType);

    IEnumerable<ICardIndexFilterRule> GetRulesFor(Type filterItemType, string ruleSetName);
  }
}
