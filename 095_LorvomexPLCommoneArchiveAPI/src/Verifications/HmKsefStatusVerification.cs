using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.API.Verifications
{
    /// <summary>
    /// Rules that decide which actions a document may take in a given KSeF state. Several methods
    /// accept overlapping sets of states.
    /// </summary>
    public class HmKsefStatusVerification: IKsefStatusVerification
    {

        /// <summary>
        /// Only Buffered and MF_Exported allow sending. Every other state returns false.
        /// </summary>
        public bool IsAllowedToSendDocument(KSeFInvoiceState ksefInvoiceState)
        {
           return ksefInvoiceState == KSeFInvoiceState.Buffered 
                || ksefInvoiceState == KSeFInvoiceState.MF_Exported;
        }

        public bool IsAllowedToEditDocument(KSeFInvoiceState ksefInvoiceState)
        {
            // Buffered, Imported, Sent and KSeF_Rejected allow editing. All other states do not,
            // including MF_Exported.
            switch (ksefInvoiceState)
            {
                case KSeFInvoiceState.Buffered:
                case KSeFInvoiceState.Imported:
                case KSeFInvoiceState.Sent:
                    return true;
                default:
                    return ksefInvoiceState == KSeFInvoiceState.KSeF_Rejected;
            }
        }
        public bool IsAllowedToEditExportedDocument(KSeFInvoiceState ksefInvoiceState)
        {
            // Every state except KSeFServerRejected allows editing an exported document.
            return ksefInvoiceState != KSeFInvoiceState.KSeFServerRejected;
        }
        public bool IsAllowedToCorrectDocument(KSeFInvoiceState ksefInvoiceState)
        {
            // Accepts the same two states as IsAllowedToSendDocument.
            return ksefInvoiceState == KSeFInvoiceState.Buffered || ksefInvoiceState == KSeFInvoiceState.MF_Exported;
        }
        public bool IsFinalStatus(KSeFInvoiceState ksefInvoiceState)
        {
            // MF_Exported is the only state treated as final.
            return ksefInvoiceState == KSeFInvoiceState.MF_Exported;
        }
        public bool IsDocumentIsSend(KSeFInvoiceState ksefInvoiceState)
        {
            // The error and rejection states also count as sent. A KSeF_Rejected document
            // therefore reports as sent here and as editable in IsAllowedToEditDocument.
            switch (ksefInvoiceState)
            {
                case KSeFInvoiceState.KSeF_WaitingForStatus:
                case KSeFInvoiceState.KSeF_ProcessingDocument:
                case KSeFInvoiceState.KSeF_ProcessingDocumentError:
                case KSeFInvoiceState.KSeFAuthorized:
                case KSeFInvoiceState.MF_PDFConverted:
                case KSeFInvoiceState.MF_Exported:
                case KSeFInvoiceState.KSeF_Rejected:
                    return true;
                default:
                    return false;
            }
        }

        public bool IsDocumentIsMFSend(KSeFInvoiceState ksefInvoiceState)
        {
            // True only for the two MF states, which are a subset of those IsDocumentIsSend
            // accepts.
            if (ksefInvoiceState == KSeFInvoiceState.MF_PDFConverted || ksefInvoiceState == KSeFInvoiceState.MF_Exported)
                return true;

            return false;
        }
    }
}
