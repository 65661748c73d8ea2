/*
 * Lists documents for a target within a date range. Resolves document ids to URIs, which
 * GetDocumentAsync then reads, so fetching takes those two calls in that order. Also reads a
 * single document by id, gets a URL by Guid, and sets target status for a list of documents.
 */
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.DTOs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface ISodCloudService
    { 
        Task<IEnumerable<SodCloudDocumentDTO>> GetDocumentsAsync(DateTime From, DateTime To, string Target);
        Task<IEnumerable<Uri>> GetDocumentsUriAsync(IEnumerable<Guid> documentIds);
        Task<IEnumerable<string>> GetDocumentAsync(IEnumerable<Uri> documentUris);
        Task<bool> SetTargetStatusByIdListV3Async(SetTargetStatusForDocumentsByListDtoV3 sodSetTargetStatusForDocumentsByList);
        public Task<string> GetDocumentByDocumentIdAsync(Guid documentId);
        Task<string> GetDocumentUrlByGuidAsync(Guid documentGuid);
    }
}
