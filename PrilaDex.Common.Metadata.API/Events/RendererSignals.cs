namespace PrilaDex.Common.Metadata.API.Events
{
    /// <summary>
    /// Published when a form starts or ends reloading its data; ReloadOnDataChange tells a reload
    /// caused by a data change notification.
    /// </summary>
    public class ReloadingData
    {
        public ReloadingData(bool start, bool reloadOnDataChange = false)
        {
            Start = start;
            ReloadOnDataChange = reloadOnDataChange;
        }

        public bool Start { get; }

        public bool ReloadOnDataChange { get; }
    }

    /// <summary>
    /// Published when a form starts or ends applying new data to its items (drop-down lists hold their own
    /// reloads until it ends, as while ReloadingData).
    /// </summary>
    public class ApplyData
    {
        public ApplyData(bool start)
        {
            Start = start;
        }

        public bool Start { get; }
    }

    /// <summary>
    /// Published when a form turns its sticky focus mode on or off.
    /// </summary>
    public class StickyFocusChanged
    {
        public StickyFocusChanged(bool stickyFocus)
        {
            StickyFocus = stickyFocus;
        }

        public bool StickyFocus { get; }
    }

    /// <summary>
    /// Published when a pooled form starts or ends being reverted for reuse.
    /// </summary>
    public class RevertingFrame
    {
        public RevertingFrame(bool start)
        {
            Start = start;
        }

        public bool Start { get; }
    }

    /// <summary>
    /// Published when a form starts or ends cleaning up its items.
    /// </summary>
    public class RendererCleanup
    {
        public RendererCleanup(bool start)
        {
            Start = start;
        }

        public bool Start { get; }
    }

    /// <summary>
    /// Published when a grid starts or ends an operation on its rows.
    /// </summary>
    public class GridOperation
    {
        public GridOperation(bool start)
        {
            Start = start;
        }

        public bool Start { get; }
    }
}
