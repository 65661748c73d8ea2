namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Published by a side bar panel whose filter changed; Text holds its active filter.
    /// </summary>
    public class SideBarFilterChangedEvent : SimpleEvent
    {
        public SideBarFilterChangedEvent(object source, string text) : base(source)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
