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
        /// Only WAITING_TO_BE_SENT_TO_KSEF_MODULE and EXPORTED_TO_FILE allow sending. Every other state returns false.
        /// </summary>
        public bool IsAllowedToSendDocument(KSeFInvoiceState ksefInvoiceState)
        {
           return ksefInvoiceState == KSeFInvoiceState.WAITING_TO_BE_SENT_TO_KSEF_MODULE 
                || ksefInvoiceState == KSeFInvoiceState.EXPORTED_TO_FILE;
        }

        public bool IsAllowedToEditDocument(KSeFInvoiceState ksefInvoiceState)
        {
            // WAITING_TO_BE_SENT_TO_KSEF_MODULE, IMPORTED_FROM_FILE, NOT_SENT_TO_KSEF and REJECTED_BY_KSEF allow editing. All other states do not,
            // including EXPORTED_TO_FILE.
            switch (ksefInvoiceState)
            {
                case KSeFInvoiceState.WAITING_TO_BE_SENT_TO_KSEF_MODULE:
                case KSeFInvoiceState.IMPORTED_FROM_FILE:
                case KSeFInvoiceState.NOT_SENT_TO_KSEF:
                    return true;
                default:
                    return ksefInvoiceState == KSeFInvoiceState.REJECTED_BY_KSEF;
            }
        }
        public bool IsAllowedToEditExportedDocument(KSeFInvoiceState ksefInvoiceState)
        {
            // Every state except ERROR_SENDING_TO_KSEF_MODULE allows editing an exported document.
            return ksefInvoiceState != KSeFInvoiceState.ERROR_SENDING_TO_KSEF_MODULE;
        }
        public bool IsAllowedToCorrectDocument(KSeFInvoiceState ksefInvoiceState)
        {
            // Accepts the same two states as IsAllowedToSendDocument.
            return ksefInvoiceState == KSeFInvoiceState.WAITING_TO_BE_SENT_TO_KSEF_MODULE || ksefInvoiceState == KSeFInvoiceState.EXPORTED_TO_FILE;
        }
        public bool IsFinalStatus(KSeFInvoiceState ksefInvoiceState)
        {
            // EXPORTED_TO_FILE is the only state treated as final.
            return ksefInvoiceState == KSeFInvoiceState.EXPORTED_TO_FILE;
        }
        public bool IsDocumentIsSend(KSeFInvoiceState ksefInvoiceState)
        {
            // The error and rejection states also count as sent. A REJECTED_BY_KSEF document
            // therefore reports as sent here and as editable in IsAllowedToEditDocument.
            switch (ksefInvoiceState)
            {
                case KSeFInvoiceState.PENDING_FOR_VALIDATION_BY_KSEF:
                case KSeFInvoiceState.SENDING:
                case KSeFInvoiceState.ERROR:
                case KSeFInvoiceState.APPROVED_BY_KSEF:
                case KSeFInvoiceState.EXPORTED_TO_FILE:
                case KSeFInvoiceState.REJECTED_BY_KSEF:
                    return true;
                default:
                    return false;
            }
        }

        public bool IsDocumentIsMFSend(KSeFInvoiceState ksefInvoiceState)
        {
            // True only for EXPORTED_TO_FILE (the MF PDF state has no counterpart), a subset of those IsDocumentIsSend
            // accepts.
            if (ksefInvoiceState == KSeFInvoiceState.EXPORTED_TO_FILE)
                return true;

            return false;
        }
    }
}
