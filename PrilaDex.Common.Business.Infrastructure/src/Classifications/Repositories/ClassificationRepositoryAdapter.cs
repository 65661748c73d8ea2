/*
 * Exposes the business-layer classification lookup through the metadata API interface, converting
 * the returned DTO with MetadataConvert.
 */
using PrilaDex.Common.Business.Infrastructure.Extensions;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.DTO;
using System;

namespace PrilaDex.Common.Business.Infrastructure.Classifications.Repositories
{
    public class ClassificationRepositoryAdapter : IClassificationRepository
    {
        private readonly PrilaDex.Common.Business.Interfaces.Classifications.Repositories.IClassificationRepository classificationRepository;

        public ClassificationRepositoryAdapter(
            PrilaDex.Common.Business.Interfaces.Classifications.Repositories.IClassificationRepository classificationRepository)
        {
            this.classificationRepository = classificationRepository;
        }

        public Classification GetClassification(Guid classificationGuid)
        {
            PrilaDex.Common.Business.Interfaces.Classifications.DTO.Classification
                res = classificationRepository.GetClassification(classificationGuid);

            // res is null when the wrapped repository finds no classification for the Guid. This
            // method adds no check of its own, so that case is left to MetadataConvert.
            return res.MetadataConvert();
        }
    }
}
