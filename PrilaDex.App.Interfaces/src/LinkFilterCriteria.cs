namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Filter a link puts on the list it opens; handed on as the list's filter criteria.
    /// </summary>
    public class LinkFilterCriteria
    {
        /// <summary>
        /// Name the filter is shown under.
        /// </summary>
        public string FilterName { get; set; }

        /// <summary>
        /// The filter expression.
        /// </summary>
        public string FilterString { get; set; }

        /// <summary>
        /// True when there is a filter expression to apply.
        /// </summary>
        public bool HasFilterCriteria => !string.IsNullOrWhiteSpace(FilterString);
    }
}
