/*
 * Checks that required eArchive connection settings have non-empty values in the client config. It
 * throws BadConfigurationException naming the first missing one. ValidateSettingsPresent checks
 * the full list, including the company environment id, while
 * ValidateSettingsPresentBeforeIntegration checks the list without it. Each key is read through
 * GetValue, which maps known keys to typed config properties and sends all others to GetParam.
 */
using System;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Lorvomex.PL.Common.eArchive.Infrastructure.Config;
using Lorvomex.PL.Common.eArchive.Infrastructure.Exceptions;
using Lorvomex.PL.Common.eArchive.Infrastructure.Resources;

namespace Lorvomex.PL.Common.eArchive.Infrastructure.Services
{
    public class SettingsValidator : IeArchiveSettingsValidator
    {
        readonly IClientConfig clientConfig;

        public SettingsValidator(IClientConfig clientConfig)
        {
            this.clientConfig = clientConfig;
        }

        /// <summary>
        /// Keys are checked in this order, so the exception names the first key here whose value is
        /// missing.
        /// </summary>
        private string[] requiredConfigParams = new[]
        {
            "LorvomexKSeF:Auth:Domain",
            "LorvomexKSeF:Auth:ClientId",
            "LorvomexKSeF:Domain",
            "LorvomexKSeF:ApiDomain",
            "LorvomexKSeF:CompanyEnvironmentId"
        };

        /// <summary>
        /// The same keys as requiredConfigParams without LorvomexKSeF:CompanyEnvironmentId.
        /// </summary>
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

        /// <summary>
        /// A setting the client config cannot give (it throws for a value it does not hold) counts
        /// as missing.
        /// </summary>
        void ThrowOnNullOrEmpty(string paramName)
        {
            string value;
            try
            {
                value = GetValue(paramName);
            }
            catch (Exception)
            {
                value = null;
            }

            if (string.IsNullOrEmpty(value))
            {
                // The resource message is formatted with the key, so the error text names the
                // setting, for example LorvomexKSeF:Auth:ClientId.
                throw new BadConfigurationException(string.Format(ResourceMessages.ERROR_CONFIG_MISSING, paramName));
            }
        }

        string GetValue(string paramName)
        {
            // Case labels are AppConfigConst constants; any key matching none of them is read with
            // GetParam instead of a typed property.
            switch (paramName)
            {
                case AppConfigConst.AuthDomain:
                    return this.clientConfig.AuthDomain;
                case AppConfigConst.AuthClientId:
                    return this.clientConfig.AuthClientId;
                case AppConfigConst.eArchiveDomain:
                    return this.clientConfig.eArchiveDomain;
                case AppConfigConst.eArchiveApiDomain:
                    // The API domain comes from the Uri property, so a null Uri yields null and
                    // counts as missing.
                    return this.clientConfig.Uri?.ToString();
                case AppConfigConst.CompanyEnvironmentId:
                    return this.clientConfig.CompanyEnvironmentId;
                default:
                    return this.clientConfig.GetParam(paramName);
            }
        }
    }
}
