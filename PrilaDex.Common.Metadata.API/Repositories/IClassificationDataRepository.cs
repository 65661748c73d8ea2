/*
 * Reads and writes the dimension values that a data item, by its id, has under the classification
 * of the given Guid.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    public interface IClassificationDataRepository
    {
        IEnumerable<DimensionValue> GetData(int dataId, Guid classificationGuid);
        void SetData(int dataId, Guid classificationGuid, IEnumerable<DimensionValue> dimsValues);
    }
}
