/*
 * Predicates over a single KSeFInvoiceState. They decide whether a document may be sent, edited,
 * edited after export or corrected, and whether the state is final, sent, or MF-sent. Each takes
 * only the state as input.
 */
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IKsefStatusVerification
    {
        bool IsAllowedToSendDocument(KSeFInvoiceState ksefInvoiceState);

        bool IsAllowedToEditDocument(KSeFInvoiceState ksefInvoiceState);

        bool IsAllowedToEditExportedDocument(KSeFInvoiceState ksefInvoiceState);

        bool IsAllowedToCorrectDocument(KSeFInvoiceState ksefInvoiceState);

        bool IsFinalStatus(KSeFInvoiceState ksefInvoiceState);

        bool IsDocumentIsSend(KSeFInvoiceState ksefInvoiceState);

        bool IsDocumentIsMFSend(KSeFInvoiceState ksefInvoiceState);
    }
}
