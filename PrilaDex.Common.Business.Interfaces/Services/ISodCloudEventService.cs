using System;

namespace PrilaDex.Common.Business.Interfaces.Services
{
    /// <summary>
    /// The register of documents that came from the SOD cloud (as LorvomexSodInvoiceImportService calls it).
    /// </summary>
    public interface ISodCloudEventService
    {
        /// <summary>
        /// Records the cloud event (its JSON text) of the document with this id.
        /// </summary>
        void AddSodCloudEvent(Guid documentId, string document);
    }
}
