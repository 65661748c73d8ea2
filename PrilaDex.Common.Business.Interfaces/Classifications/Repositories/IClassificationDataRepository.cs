using System;
using System.Collections.Generic;
using PrilaDex.Common.Business.Interfaces.Classifications.DTO;

namespace PrilaDex.Common.Business.Interfaces.Classifications.Repositories
{
    /// <summary>
    /// The dimension values a record is classified with, in one classification.
    /// </summary>
    public interface IClassificationDataRepository
    {
        IEnumerable<DimensionValue> GetData(int dataId, Guid classificationGuid);

        void SetData(int dataId, Guid classificationGuid, IEnumerable<DimensionValue> dimsValues);
    }
}
