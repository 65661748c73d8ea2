// Stand-in for the data contracts of the maker's attachments service (Lorvomex.Attachments.Api.Contracts):
// the attachment owner and the attachment as the service lists it. Only the members that
// PrilaDex.Common.Business.Infrastructure's AttachmentsCoreRepository reads or sets.
using System;
using System.Collections.Generic;

namespace Lorvomex.Attachments.Api.Contracts
{
    /// <summary>
    /// The record an attachment belongs to: its type and its identifier, sent as text.
    /// </summary>
    public class AttachmentOwner
    {
        public string Type { get; set; }

        public string Identifier { get; set; }
    }

    /// <summary>
    /// An attachment as the service lists it (without its content).
    /// </summary>
    public class Attachment
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public AttachmentOwner Owner { get; set; }

        public int CreatedByUserId { get; set; }

        public List<AttachmentTag> Tags { get; set; } = new List<AttachmentTag>();

        public DateTimeOffset CreatedAt { get; set; }
    }

    /// <summary>
    /// One tag of a listed attachment.
    /// </summary>
    public class AttachmentTag
    {
        public string Value { get; set; }
    }
}
