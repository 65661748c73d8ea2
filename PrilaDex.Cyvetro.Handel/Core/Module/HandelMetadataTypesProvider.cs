using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    public class HandelMetadataTypesProvider : ICustomizationTypesProvider
    {
    }
}
