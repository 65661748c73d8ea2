/*
 * Declares vindication calls at the client level: one fetches a document's vindication status by
 * GUID, and the other sends a list of documents together with a single contractor. Both return an
 * ILorvomexCloudResult that wraps the typed response.
 */
using Lorvomex.PL.Common.eArchive.API.Vindication.Models;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.RestApi.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Interfaces
{
    public interface IeBiuroCloudClient
    {
        Task<ILorvomexCloudResult<VindicationGetStatusResponse>> GetVindicationStatus(Guid documentGuid);

        Task<ILorvomexCloudResult<VindicationDocumentResponse>> SendInvoicesToVindication(
            List<VindicationDocument> vindicationDocuments,
            VindicationContractor vindicationContractor);
    }
}
