using System;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using PrilaDex.Common.Metadata.ApplicationLayer.Services;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Providers
{
    /// <summary>
    /// Reads the settings from the appSettings section of the application's configuration file; a
    /// switch that is not set is off.
    /// </summary>
    public class AppSettingsProvider : IAppSettingsProvider
    {
        public bool UseDataMetadataXMLPreview => Get<bool?>(nameof(UseDataMetadataXMLPreview)) ?? false;

        public bool UseMetadataFormCache => Get<bool?>(nameof(UseMetadataFormCache)) ?? false;

        public T Get<T>(string key)
        {
            var value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrWhiteSpace(value))
                return default(T);

            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.InvariantCulture, value.Trim());
        }
    }
}
