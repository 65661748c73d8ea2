/*
 * All four members of the sending history interface are implemented explicitly, and each throws
 * NotSupportedException before its arguments are read. As a result, no history entry or email
 * notification record is ever written, and neither query returns a value. A caller gets the
 * exception on every path through this class.
 */
using Lorvomex.PL.Common.eArchive.DTO;
using PrilaDex.Common.Metadata.API.DTO;
using System;
using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace PrilaDex.Handel.ApplicationLayer.Services.EArchive
{
    public class KsefSendingHistoryService : IKsefSendingHistoryService
    {
        /// <summary>
        /// The timestamp, documentId, type, kind, severity and description arguments are all
        /// ignored; the call fails before any entry is stored.
        /// </summary>
        void IKsefSendingHistoryService.InsertIntoSendingHistory(System.DateTime timestamp, int documentId, KSeFSendingHistoryType type, KSeFSendingHistoryKind kind, MessageSeverity severity, string description)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// It throws instead of returning false, so a caller cannot learn from this class whether
        /// an attachment with that fileName was already sent.
        /// </summary>
        bool IKsefSendingHistoryService.IsSendingHistoryContainsSuccessfulSendOfAttachmentForFileHub(int documentId, string fileName)
        {
            throw new NotSupportedException();
        }

        bool IKsefSendingHistoryService.IsSendingHistoryContainsSuccessfulSendOfFileHubShare(int documentId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// None of the many parameters are read, including the notification email list and the
        /// attachment tuples; null lists end in the same exception.
        /// </summary>
        void IKsefSendingHistoryService.InsertEmailNotificationSendingHistory(System.DateTime timestamp, int documentId, KSeFSendingHistoryType type,
            KSeFSendingHistoryKind kind, MessageSeverity severity, string description, string fileHubAttachmentId,
            string shareId, string sellerNip, string buyerNip, string sellerReceptionEmail, string buyerReceptionEmail,
            string shareUrl, string ksefNumber, string documentNumber, System.Collections.Generic.List<string> notificationEmails,
            System.Collections.Generic.List<(int AttachmentId, string Text)> attachmentsWithText)
        {
            throw new NotSupportedException();
        }
    }
}
