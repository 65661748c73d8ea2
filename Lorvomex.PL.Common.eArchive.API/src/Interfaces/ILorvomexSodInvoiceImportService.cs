/*
 * Asynchronously imports documents by Guid. Sets the status, target visibility, number and message
 * of one document synchronously, or of a list of DocumentsListDtoV3 asynchronously. Both status
 * calls return a bool.
 */
using Lorvomex.PL.Common.eArchive.DTO;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface ILorvomexSodInvoiceImportService
    {
        Task ImportInvoicesAsync(IEnumerable<Guid> documentGuids);

        bool SetDocumentStatus(Guid documentGuid, TargetVisibilityValue targetValue, LorvomexEDokumentyDocumentStatus documentStatus, string documentNumber, string documentStatusMessage);

        Task<bool> SetDocumentsStatusAsync(TargetVisibilityValue targetValue, IEnumerable<DocumentsListDtoV3> documentsListDto);

    }
}
