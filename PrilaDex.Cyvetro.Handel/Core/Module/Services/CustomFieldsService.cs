using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Services
{
    public class CustomFieldsService : ICustomFieldsService
    {
    }
}
