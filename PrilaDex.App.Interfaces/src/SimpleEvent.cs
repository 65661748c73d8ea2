namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Base of messages published through the pub-sub services; carries the object that sent it.
    /// </summary>
    public class SimpleEvent
    {
        public SimpleEvent(object source)
        {
            Source = source;
        }

        /// <summary>
        /// Object that published the message.
        /// </summary>
        public object Source { get; }
    }
}
