namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Published by a side bar panel that was chosen; the other panels of the card index deactivate.
    /// </summary>
    public class SideBarSelectedEvent : SimpleEvent
    {
        public SideBarSelectedEvent(object source) : base(source)
        {
        }
    }
}
