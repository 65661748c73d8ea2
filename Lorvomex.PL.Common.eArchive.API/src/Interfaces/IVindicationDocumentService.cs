/*
 * Updates and reads document status by a Guid passed as a string. One overload also records a
 * rejection reason and a date.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface IVindicationDocumentService
    {
        void UpdateDocumentsStatusByDocumentGuid(string documentGuid, string status);
        void UpdateDocumentsStatusByDocumentGuid(string documentGuid, string status, string rejectionReason, DateTime sentData);
        string GetDocumentStatus(string documentGuid);

    }
}
