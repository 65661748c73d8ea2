/*
 * Applies a sequence of filter rules to one data item and merges their results according to a
 * RunnerMode. RunRules lazily yields the result of each rule whose CanApply accepts the data. The
 * chosen merge method pulls from that sequence, so rules are evaluated only as far as the method
 * enumerates. First stops at the first applicable rule, and Intersect stops once the running
 * intersection is empty. Concat and Union run every rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.App.Interfaces.FilterRules;
using PrilaDex.Common.Interfaces.CardIndex.FilterRules;

namespace PrilaDex.Common.Application.FilterRules.Core
{
    public class CardIndexFilterRulesRunner : ICardIndexFilterRulesRunner
    {
        public FilterRuleResult Run(IEnumerable<ICardIndexFilterRule> rules, IAppliableFilterData data, RunnerMode runnerMode)
        {
            if (rules == null) throw new ArgumentNullException(nameof(rules));
            if (data == null) throw new ArgumentNullException(nameof(data));

            return ResolveResult(RunRules(rules, data), runnerMode);
        }
        
        private static FilterRuleResult ResolveResult(IEnumerable<FilterRuleResult> results, RunnerMode runnerMode)
        {
            switch (runnerMode)
            {
                case RunnerMode.First:
                    return First(results);

                case RunnerMode.Concat:
                    return Concat(results);

                case RunnerMode.Intersect:
                    return Intersect(results);

                case RunnerMode.Union:
                    return Union(results);

                default:
                    throw new ArgumentOutOfRangeException(nameof(runnerMode), runnerMode, null);
            }
        }
        
        /// <summary>
        /// This is a deferred iterator: nothing runs until a merge method enumerates it. CanApply
        /// is called on each rule in the given order, just before that rule's Apply.
        /// </summary>
        private static IEnumerable<FilterRuleResult> RunRules(IEnumerable<ICardIndexFilterRule> rules, IAppliableFilterData data)
        {
            foreach (var rule in rules)
            {
                if (rule.CanApply(data))
                {
                    yield return rule.Apply(data);
                }
            }
        }

        private static FilterRuleResult First(IEnumerable<FilterRuleResult> results)
        {
            // When no rule applies, FirstOrDefault yields null and a NotApplied result is returned
            // instead.
            return results.FirstOrDefault() ?? FilterRuleResult.NotApplied();
        }

        private static FilterRuleResult Concat(IEnumerable<FilterRuleResult> results)
        {
            // Flattens every rule's Result values in rule order and keeps duplicates; for example,
            // [a, b] followed by [b] gives [a, b, b]. An empty total becomes NotApplied rather
            // than an empty Applied result.
            var resultValues = results.Select(x => x.Result.Cast<object>()).SelectMany(x => x).ToList();
            if (resultValues.Any())
            {
                return FilterRuleResult.Applied(resultValues);
            }

            return FilterRuleResult.NotApplied();
        }

        private static FilterRuleResult Intersect(IEnumerable<FilterRuleResult> results)
        {
            using (IEnumerator<FilterRuleResult> enumerator = results.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    return FilterRuleResult.NotApplied();
                }

                // The first applicable result seeds the running list; if it is the only one, its
                // values are returned as they are.
                var resultValues = enumerator.Current.Result.Cast<object>().ToList();

                while (resultValues.Any() && enumerator.MoveNext())
                {
                    // Example: [a, b, c], then [b, c, d], then [c] gives [c]. Unlike Concat and
                    // Union, an empty intersection is still returned as Applied; NotApplied is
                    // returned only when no rule applied at all.
                    resultValues = resultValues.Intersect(enumerator.Current.Result.Cast<object>()).ToList();
                }

                return FilterRuleResult.Applied(resultValues);
            }
        }

        private static FilterRuleResult Union(IEnumerable<FilterRuleResult> results)
        {
            // Values are deduplicated through their own Equals and GetHashCode; for example, [a,
            // b] and [b, c] give {a, b, c}, in no guaranteed order.
            HashSet<object> resultValues = new HashSet<object>();

            var enumerableResults = results.Select(x => x.Result.Cast<object>());
            foreach (var result in enumerableResults)
            {
                resultValues.UnionWith(result);
            }

            if (resultValues.Any())
            {
                return FilterRuleResult.Applied(resultValues);
            }

            return FilterRuleResult.NotApplied();
        }
    }
}
