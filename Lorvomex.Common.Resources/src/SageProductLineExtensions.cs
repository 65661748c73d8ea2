namespace Lorvomex.Common.Resources
{
    /// <summary>
    /// Order of the product lines as the licencing compares them: a line is higher than another
    /// when its value is greater; Unknown is the lowest.
    /// </summary>
    public static class SageProductLineExtensions
    {
        /// <summary>
        /// Whether modules of the line can work in a company of the other line: only when the line is
        /// not lower than the other one.
        /// </summary>
        public static bool CanWorkWith(this SageProductLine line, SageProductLine other)
        {
            return line >= other;
        }

        /// <summary>
        /// Whether changing the company from this line to the new one must be confirmed: a company
        /// that has a line is raised to a higher one, which cannot be undone.
        /// </summary>
        public static bool WarnAboutChangingTo(this SageProductLine line, SageProductLine newLine)
        {
            return line != SageProductLine.Unknown && newLine > line;
        }
    }
}
