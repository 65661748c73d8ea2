namespace PrilaDex.Common.Controls
{
    /// <summary>
    /// A view that the shell may close by itself (e.g. when another view takes its place); while
    /// AutoCloseLock is set, it is not closed that way. The navigators set it from the parameters
    /// the view is opened with.
    /// </summary>
    public interface IAutoClosingAware
    {
        bool AutoCloseLock { get; set; }
    }
}
