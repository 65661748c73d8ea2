/*
 * Adapts the application's attachments settings to the SDK configuration interface. Both
 * properties read the settings service on every access, so changed settings take effect even
 * though this object is registered as a single instance.
 */
using PrilaDex.Administration.Interfaces.Services;
using Lorvomex.Attachments.Api.Sdk.Configuration;

namespace PrilaDex.Common.Business.Infrastructure.AttachmentsCore
{
    public class AppConfigAttachmentsConfiguration : IAttachmentsApiConfiguration
    {
        private readonly IAttachmentsConfigSettingsService _attachmentsConfigSettingsService;

        public AppConfigAttachmentsConfiguration( IAttachmentsConfigSettingsService attachmentsConfigSettingsService)
        {
            _attachmentsConfigSettingsService = attachmentsConfigSettingsService;
        }

        public string BaseUrl => _attachmentsConfigSettingsService.GetAttachmentsUri();
        public byte[] JwtTokenEncryptKey => _attachmentsConfigSettingsService.GetAttachmentsSymmetricKey();
    }
}
