using System;
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels
{
    /// <summary>
    /// The file-hub model of a group send (DrasaBex.Attachments GroupSendInvoicesToEArchiveAsync), which the
    /// group send hands on to the send path unset.
    /// </summary>
    public class ValidateFileHubSettings
    {
    }

    /// <summary>
    /// The outcome of an attachment send of DrasaBex.Attachments: the cloud result and which attachments
    /// were and were not processed.
    /// </summary>
    public class TaskFileHubSendResult
    {
        public ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO> AddResult { get; set; }

        public List<int?> NotProcessedAttachmentsIds { get; set; }

        public List<ProcessedAttachment> ProcessedAttachments { get; set; }
    }

    /// <summary>
    /// An attachment the file hub took: its own id and the file hub's.
    /// </summary>
    public class ProcessedAttachment
    {
        public int IdAttachment { get; set; }

        public Guid FileHubAttachmentId { get; set; }
    }
}
