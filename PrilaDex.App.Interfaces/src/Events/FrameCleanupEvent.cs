namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Published by the view model that owns a frame's signal manager when the frame is cleaned up,
    /// before the manager's hierarchy is disposed.
    /// </summary>
    public class FrameCleanupEvent : SimpleEvent
    {
        public FrameCleanupEvent(object source) : base(source)
        {
        }
    }
}
