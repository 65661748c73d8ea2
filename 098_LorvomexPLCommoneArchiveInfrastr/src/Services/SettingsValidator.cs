using Lorvomex.PL.Common.eArchive.API.Interfaces;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Services
{
    public class SettingsValidator : IeArchiveSettingsValidator
    {
        readonly IClientConfig clientConfig;

        public SettingsValidator(IClientConfig clientConfig)
        {
            this.clientConfig = clientConfig;
        }

        private string[] requiredConfigParams = new[]
        {
            "LorvomexKSeF:Auth:Domain",
            "LorvomexKSeF:Auth:ClientId",
            "LorvomexKSeF:Domain",
            "LorvomexKSeF:ApiDomain",
            "LorvomexKSeF:CompanyEnvironmentId"
        };

        private string[] requiredConfigBeforeConnectionParams = new[]
        {
            "LorvomexKSeF:Auth:Domain",
            "LorvomexKSeF:Auth:ClientId",
            "LorvomexKSeF:Domain",
            "LorvomexKSeF:ApiDomain",
        };

        public void ValidateSettingsPresent()
        {
            foreach(var param in this.requiredConfigParams)
            {
                ThrowOnNullOrEmpty(param);
            }
        }
        public void ValidateSettingsPresentBeforeIntegration()
        {
            foreach (var param in this.requiredConfigBeforeConnectionParams)
            {
                ThrowOnNullOrEmpty(param);
            }
        }

        void ThrowOnNullOrEmpty(string paramName)
        {
        }
    }
}
