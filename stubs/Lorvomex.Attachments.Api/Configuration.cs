// Stand-in for the configuration contract of the maker's attachments SDK
// (Lorvomex.Attachments.Api.Sdk.Configuration): the service address and the key of its tokens, which
// PrilaDex.Common.Business.Infrastructure's AppConfigAttachmentsConfiguration gives from the attachment settings.
namespace Lorvomex.Attachments.Api.Sdk.Configuration
{
    public interface IAttachmentsApiConfiguration
    {
        string BaseUrl { get; }

        byte[] JwtTokenEncryptKey { get; }
    }
}
