using PrilaDex.Common.Metadata.API.Repositories;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    /// <summary>
    /// The custom fields service the sales metadata module registers: the metadata layer's one (PrilaDex.Common.Metadata.ApplicationLayer), over the
    /// classifications the container gives.
    /// </summary>
    public class CustomFieldsService : PrilaDex.Common.Metadata.ApplicationLayer.Server.Services.CustomFieldsService
    {
        public CustomFieldsService(IClassificationDataRepository classificationDataRepository, IClassificationRepository classificationRepository)
            : base(classificationDataRepository, classificationRepository)
        {
        }
    }
}
