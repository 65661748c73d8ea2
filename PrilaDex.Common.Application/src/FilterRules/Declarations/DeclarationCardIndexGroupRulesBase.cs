/*
 * Declares a rule set of three filter rules that apply only when the data's LastValue is true.
 * Which rule applies depends on the filter group of the source filter. Each rule returns the
 * original filters from the link group, from the custom group, or from all remaining groups. The
 * three CanApply conditions exclude one another for any source group, so at most one rule applies
 * to a given data item. All three share one rule set name and a base Order of -100.
 */
using System.Linq;
using PrilaDex.App.Interfaces.FilterRules;
using PrilaDex.Common.Interfaces.CardIndex.FilterRules;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Entities.Helpers;

namespace PrilaDex.Common.Application.FilterRules.Declarations
{
    public abstract class DeclarationCardIndexGroupRulesBase : CardIndexFilterRuleBase<CardIndexFilter, bool>
    {
        public static readonly string DeclarationRuleSetName = "DeclarationCardIndexGroupRules";

        /// <summary>
        /// -100 places these rules before any rule with a higher Order when the provider sorts
        /// them.
        /// </summary>
        public override int Order => -100;

        public override string RuleSetName => DeclarationRuleSetName;
    }

    public sealed class DeclarationCardIndexLinkGroupSelectedRule : DeclarationCardIndexGroupRulesBase
    {
        /// <summary>
        /// This gives -99, so in sorted output the link rule comes after the other two rules of
        /// this set.
        /// </summary>
        public override int Order => base.Order + 1;

        protected override bool CanApply<TData>(TData data)
        {
            return data?.LastValue == true
                   && data.Source?.FilterGroup == CardIndexFilterGroup.LinkFilterGroup;
        }

        protected override FilterRuleResult<CardIndexFilter> Apply<TData>(TData data)
        {
            return FilterRuleResult.Applied(data.OriginalFilters.Where(x => x.FilterGroup == CardIndexFilterGroup.LinkFilterGroup));
        }
    }

    public sealed class DeclarationCardIndexSystemGroupSelectedRule : DeclarationCardIndexGroupRulesBase
    {
        protected override bool CanApply<TData>(TData data)
        {
            // When Source is null, both inequality checks are true, so this rule is the one that
            // handles data with no source filter.
            return data?.LastValue == true
                   && data.Source?.FilterGroup != CardIndexFilterGroup.Custom
                   && data.Source?.FilterGroup != CardIndexFilterGroup.LinkFilterGroup;
        }

        protected override FilterRuleResult<CardIndexFilter> Apply<TData>(TData data)
        {
            // Any filter whose group is neither Custom nor LinkFilterGroup is returned, so groups
            // added later would be included here too.
            return FilterRuleResult.Applied(data.OriginalFilters.Where(x => 
                x.FilterGroup != CardIndexFilterGroup.Custom &&
                x.FilterGroup != CardIndexFilterGroup.LinkFilterGroup));
        }
    }

    public sealed class DeclarationCardIndexCustomGroupSelectedRule : DeclarationCardIndexGroupRulesBase
    {
        protected override bool CanApply<TData>(TData data)
        {
            return data?.LastValue == true
                   && data.Source?.FilterGroup == CardIndexFilterGroup.Custom;
        }

        protected override FilterRuleResult<CardIndexFilter> Apply<TData>(TData data)
        {
            return FilterRuleResult.Applied(data.OriginalFilters.Where(x => x.FilterGroup == CardIndexFilterGroup.Custom));
        }
    }
}
