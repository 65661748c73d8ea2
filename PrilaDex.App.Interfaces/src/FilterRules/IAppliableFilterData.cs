using System.Collections;

namespace PrilaDex.App.Interfaces.FilterRules
{
    /// <summary>
    /// Filter state with the source and last value.
    /// </summary>
    public interface IAppliableFilterData
    {
        /// <summary>
        /// Gets the original filters.
        /// </summary>
        /// <value>The original filters.</value>
        IEnumerable OriginalFilters { get; }
        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>The source.</value>
        object Source { get; }
        /// <summary>
        /// Gets the last value.
        /// </summary>
        /// <value>The last value.</value>
        object LastValue { get; }
    }
}
