/*
 * Gives a classification by its Guid.
 */
using System;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    public interface IClassificationRepository
    {
        Classification GetClassification(Guid classificationGuid);
    }
}
