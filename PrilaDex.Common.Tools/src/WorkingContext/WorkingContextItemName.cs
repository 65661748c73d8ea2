namespace PrilaDex.Common.Tools.WorkingContext
{
    /// <summary>
    /// Names of the values an operation gives a form for its working context (among the values it
    /// stores, as the "#LockedResources" and "#ReleasedResources" it gives).
    /// </summary>
    public static class WorkingContextItemName
    {
        /// <summary>
        /// The queryable sources of the form's server-mode lists (a dictionary by name).
        /// </summary>
        public const string QueryableSources = "#QueryableSources";
    }
}
