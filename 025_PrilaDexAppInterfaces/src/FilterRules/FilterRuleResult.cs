using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.FilterRules
{
    /// <summary>
    /// Typed view of a rule result; the base constructor stores the same sequence.
    /// </summary>
    public class FilterRuleResult<TFilterItem> : FilterRuleResult where TFilterItem : class
    {
        /// <summary>
        /// Hides the base Result; the cast holds because the constructor only accepts
        /// IEnumerable&lt;TFilterItem&gt;.
        /// </summary>
        new public IEnumerable<TFilterItem> Result => (IEnumerable<TFilterItem>)base.Result;

        protected internal FilterRuleResult(bool wasApplied, IEnumerable<TFilterItem> result)
            : base(wasApplied, result)
        {
        }
    }
}
