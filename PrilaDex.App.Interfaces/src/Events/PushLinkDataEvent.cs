using System;
using PrilaDex.App.Interfaces.DTO;

namespace PrilaDex.App.Interfaces.Events
{
    /// <summary>
    /// Hands the data of a link (by the link's id) to the form that owns the link, which uses it as
    /// if it came through the link.
    /// </summary>
    public class PushLinkDataEvent : SimpleEvent
    {
        public PushLinkDataEvent(object source, Guid linkId, UseLinkData data) : base(source)
        {
            LinkId = linkId;
            Data = data;
        }

        public Guid LinkId { get; }

        public UseLinkData Data { get; }
    }
}
