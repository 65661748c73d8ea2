using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.App.Interfaces.FilterRules
{
    /// <summary>
    /// Typed view of a rule result; the base constructor stores the same sequence.
    /// </summary>
    public class FilterRuleResult<TFilterItem> : FilterRuleResult where TFilterItem : class
    {
        /// <summary>
        /// Hides the base Result; the stored sequence is returned as is when it is an
        /// IEnumerable&lt;TFilterItem&gt;, otherwise its items are cast to TFilterItem.
        /// </summary>
        new public IEnumerable<TFilterItem> Result => base.Result as IEnumerable<TFilterItem> ?? base.Result.Cast<TFilterItem>();

        protected internal FilterRuleResult(bool wasApplied, IEnumerable<TFilterItem> result)
            : base(wasApplied, result)
        {
        }
    }
}
