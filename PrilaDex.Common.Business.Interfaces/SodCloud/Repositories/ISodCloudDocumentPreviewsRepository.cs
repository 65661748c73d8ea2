/*
 * Adds, reads (one, or a list by Guids), checks and removes SOD cloud document previews, each
 * keyed by its document Guid.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Business.Interfaces.SodCloud.DTO;

namespace PrilaDex.Common.Business.Interfaces.SodCloud.Repositories
{
    public interface ISodCloudDocumentPreviewsRepository
    {
        void Add(SodCloudDocumentPreviewDTO sodCloudDocumentPreview);

        SodCloudDocumentPreviewDTO GetById(Guid documentGuid);

        IList<SodCloudDocumentPreviewDTO> GetByList(IList<Guid> documentIds);

        bool IsExist(Guid documentGuid);

        bool Remove(Guid documentGuid);
    }
}
