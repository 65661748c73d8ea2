/*
 * Returns the Classification, with its definition, for a classification Guid.
 */
using System;
using PrilaDex.Common.Business.Interfaces.Classifications.DTO;

namespace PrilaDex.Common.Business.Interfaces.Classifications.Repositories
{
    public interface IClassificationRepository
    {
        Classification GetClassification(Guid classificationGuid);
    }
}
