/*
 * Collects filter rules from a fixed array of resolver delegates and returns them sorted by their
 * Order value. The rules can optionally be narrowed by filter item type and rule set name. Each
 * public entry point checks its arguments and then calls Resolve, passing null for any criterion
 * the caller did not supply. A resolver that returns null for a query contributes no rule.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PrilaDex.App.Interfaces.FilterRules;
using PrilaDex.Common.Interfaces.CardIndex.FilterRules;

namespace PrilaDex.Common.Application.FilterRules.Core
{
    public class CardIndexFilterRulesProvider : ICardIndexFilterRulesProvider
    {
        private readonly IReadOnlyCollection<CardIndexFilterRuleResolver> ruleResolvers;

        public CardIndexFilterRulesProvider(CardIndexFilterRuleResolver[] ruleResolvers)
        {
            this.ruleResolvers = new ReadOnlyCollection<CardIndexFilterRuleResolver>(ruleResolvers);
        }

        public IEnumerable<ICardIndexFilterRule> GetRules()
        {
            return Resolve(null, null);
        }

        public IEnumerable<ICardIndexFilterRule> GetRulesFor(string ruleSetName)
        {
            if (ruleSetName == null) throw new ArgumentNullException(nameof(ruleSetName));

            return Resolve(null, ruleSetName);
        }

        public IEnumerable<ICardIndexFilterRule> GetRulesFor(Type filterItemType)
        {
            if (filterItemType == null) throw new ArgumentNullException(nameof(filterItemType));

            return Resolve(filterItemType, null);
        }

        public IEnumerable<ICardIndexFilterRule> GetRulesFor(Type filterItemType, string ruleSetName)
        {
            if (filterItemType == null) throw new ArgumentNullException(nameof(filterItemType));
            if (ruleSetName == null) throw new ArgumentNullException(nameof(ruleSetName));

            return Resolve(filterItemType, ruleSetName);
        }

        private IEnumerable<ICardIndexFilterRule> Resolve(Type filterItemType, string ruleSetName)
        {
            // OrderBy is a stable sort, so rules with equal Order keep the order of the resolver
            // array. ToList materialises the result, so the resolvers run once per call and not
            // again on each enumeration.
            return ruleResolvers.Select(resolver => resolver.Invoke(filterItemType, ruleSetName))
                .Where(rule => rule != null)
                .OrderBy(x => x.Order)
                .ToList();
        }
    }
}
