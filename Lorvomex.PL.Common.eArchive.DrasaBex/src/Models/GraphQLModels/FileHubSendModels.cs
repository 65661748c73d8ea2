using System;
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Models.GraphQLModels
{
    /// <summary>
    /// Gap: the file-hub model of a group send (DrasaBex.4 GroupSendInvoicesToEArchiveAsync), which the
    /// group send hands on to the send path unset.
    /// </summary>
    public class ValidateFileHubSettings
    {
    }

    /// <summary>
    /// Gap: the outcome of an attachment send of DrasaBex.4: the cloud result and which attachments
    /// were and were not processed.
    /// </summary>
    public class TaskFileHubSendResult
    {
        public ILorvomexCloudResult<AddAttachmentResponseTypeBaseDTO> AddResult { get; set; }

        public List<int?> NotProcessedAttachmentsIds { get; set; }

        public List<ProcessedAttachment> ProcessedAttachments { get; set; }
    }

    /// <summary>
    /// Gap: an attachment the file hub took: its own id and the file hub's.
    /// </summary>
    public class ProcessedAttachment
    {
        public int IdAttachment { get; set; }

        public Guid FileHubAttachmentId { get; set; }
    }
}
