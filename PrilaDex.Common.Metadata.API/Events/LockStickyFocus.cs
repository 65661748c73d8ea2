namespace PrilaDex.Common.Metadata.API.Events
{
    /// <summary>
    /// Published when an item turns the sticky focus of its form on or off.
    /// </summary>
    public class LockStickyFocus
    {
        public LockStickyFocus(bool @lock)
        {
            Lock = @lock;
        }

        public bool Lock { get; }
    }
}
