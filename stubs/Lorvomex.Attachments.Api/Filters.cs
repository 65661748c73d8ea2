// Stand-in for the OData query part of the maker's attachments SDK (Lorvomex.Attachments.Api.Sdk.Filters,
// which PrilaDex.Common.Business.Infrastructure's ApiSdkInitializer imports): the OData client factory it registers. Which SDK namespace holds
// the factory is not told by the callers; it stands here so that the imported namespace exists. Nothing in
// the repository calls its members, so it holds none.
namespace Lorvomex.Attachments.Api.Sdk.Filters
{
    public interface IODataClientFactory
    {
    }

    public class ODataClientFactory : IODataClientFactory
    {
    }
}
