/*
 * Bridges the metadata API's classification data repository to the business-layer one. It converts
 * each DimensionValue between the two DTO types with MetadataConvert, in both directions.
 */
using PrilaDex.Common.Business.Infrastructure.Extensions;
using PrilaDex.Common.Metadata.API.DTO;
using System.Linq;
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Business.Infrastructure.Classifications.Repositories
{
    public class ClassificationDataRepositoryAdapter : PrilaDex.Common.Metadata.API.Repositories.IClassificationDataRepository
    {
        private readonly PrilaDex.Common.Business.Interfaces.Classifications.Repositories.IClassificationDataRepository classificationDataRepository;

        public ClassificationDataRepositoryAdapter(
            PrilaDex.Common.Business.Interfaces.Classifications.Repositories.IClassificationDataRepository classificationDataRepository)
        {
            this.classificationDataRepository = classificationDataRepository;
        }

        public IEnumerable<DimensionValue> GetData(int dataId, Guid classificationGuid)
        {
            IEnumerable<PrilaDex.Common.Business.Interfaces.Classifications.DTO.DimensionValue>
                tmp = classificationDataRepository.GetData(dataId, classificationGuid);

            // This method and the wrapped GetData are both iterators, so the wrapped call and each
            // conversion run only as the caller enumerates.
            foreach (PrilaDex.Common.Business.Interfaces.Classifications.DTO.DimensionValue dim in tmp)
                yield return dim.MetadataConvert();
        }

        public void SetData(int dataId, Guid classificationGuid, IEnumerable<DimensionValue> dimsValues)
        {
            // Select is lazy, so each conversion happens only when the wrapped SetData enumerates
            // the values. A null dimsValues makes Select throw ArgumentNullException before the
            // wrapped repository is reached.
            IEnumerable<PrilaDex.Common.Business.Interfaces.Classifications.DTO.DimensionValue>
                values = dimsValues.Select(dim => dim.MetadataConvert());

            classificationDataRepository.SetData(dataId, classificationGuid, values);
        }
    }
}
