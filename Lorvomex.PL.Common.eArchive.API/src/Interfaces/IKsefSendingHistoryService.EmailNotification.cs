using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;
using PrilaDex.Common.Metadata.API.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    /// <summary>
    /// The history entry of an e-mail notification of shared attachments, which DrasaBex
    /// (DrasaBex.Attachments) writes: the entry as InsertIntoSendingHistory writes it, with the file-hub
    /// attachment, the parties and their reception addresses, the invoice and the addresses notified
    /// (and, when none was sent, the attachments with their texts).
    /// </summary>
    public partial interface IKsefSendingHistoryService
    {
        void InsertEmailNotificationSendingHistory(System.DateTime timestamp, int documentId, KSeFSendingHistoryType type,
            KSeFSendingHistoryKind kind, MessageSeverity severity, string description, string fileHubAttachmentId,
            string shareId, string sellerNip, string buyerNip, string sellerReceptionEmail, string buyerReceptionEmail,
            string shareUrl, string ksefNumber, string documentNumber, List<string> notificationEmails,
            List<(int AttachmentId, string Text)> attachmentsWithText = null);
    }
}
