using System;

namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Asks, within a frame's signal scope, which form holds the data of a link (by the link's id);
    /// the form that owns that link answers with the same id and IsAnswer set, so the asker can then
    /// push the data to it (PushLinkDataEvent).
    /// </summary>
    public class PingLinkDataEvent : SimpleEvent
    {
        public PingLinkDataEvent(object source, Guid linkId, bool isAnswer = false) : base(source)
        {
            LinkId = linkId;
            IsAnswer = isAnswer;
        }

        public Guid LinkId { get; }

        public bool IsAnswer { get; }

        /// <summary>
        /// True when this is a question (not an answer) about the given link, asked by someone other
        /// than the receiver.
        /// </summary>
        public bool AcceptQuery(object receiver, Guid linkId)
        {
            return !IsAnswer && !ReferenceEquals(Source, receiver) && linkId != Guid.Empty && LinkId == linkId;
        }
    }
}
