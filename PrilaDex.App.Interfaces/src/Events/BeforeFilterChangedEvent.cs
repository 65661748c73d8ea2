/*
 * Event carrying filter text, fixed at construction, along with the source passed to SimpleEvent.
 */
using PrilaDex.App.Interfaces;

namespace PrilaDex.App.Interfaces.Events
{
    public class BeforeFilterChangedEvent : SimpleEvent
    {
        public string Filter;
        public BeforeFilterChangedEvent(object source, string text) : base(source)
        {
            this.Filter = text;
        }
    }
}
