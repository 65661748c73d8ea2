/*
 * Adds timestamped entries to a document's sending history, each with a type, kind, severity and
 * description. Queries that history for a successful file-hub send of a named attachment or of a
 * share.
 */
using Lorvomex.PL.Common.eArchive.DTO;
using PrilaDex.Common.Metadata.API.DTO;
 
namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public partial interface IKsefSendingHistoryService
    {
        void InsertIntoSendingHistory(System.DateTime timestamp, int documentId, KSeFSendingHistoryType type,
            KSeFSendingHistoryKind kind, MessageSeverity severity, string description);

        bool IsSendingHistoryContainsSuccessfulSendOfAttachmentForFileHub(int documentId, string fileName);

        bool IsSendingHistoryContainsSuccessfulSendOfFileHubShare(int documentId);
    }
}
