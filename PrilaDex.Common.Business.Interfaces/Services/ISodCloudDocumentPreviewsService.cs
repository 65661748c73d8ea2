using System;

namespace PrilaDex.Common.Business.Interfaces.Services
{
    /// <summary>
    /// The cached previews of SOD cloud documents (as LorvomexSodInvoiceImportService calls it).
    /// </summary>
    public interface ISodCloudDocumentPreviewsService
    {
        /// <summary>
        /// Drops the cached preview of the document with this id.
        /// </summary>
        void Remove(Guid documentId);
    }
}
