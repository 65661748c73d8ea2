/*
 * Builds a new CustomizationParams from app settings, each read under the key "Customization_"
 * plus the property name. The flags keep the value the new object already holds unless the
 * provider gives one. The output path is always overwritten by what the provider returns.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.Services;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// How customizations are compiled and run on this installation: the "Customization_" settings
    /// of the application's configuration file (e.g. Customization_IsDesignModeAvailable); a setting
    /// that is not there keeps the default of CustomizationParams.
    /// </summary>
    public class CustomizationParamsRepository : ICustomizationParamsRepository
    {
        private const string Prefix = "Customization_";

        private readonly IAppSettingsProvider appSettingsProvider;

        public CustomizationParamsRepository(IAppSettingsProvider appSettingsProvider)
        {
            this.appSettingsProvider = appSettingsProvider;
        }

        public CustomizationParams GetCustomizationParams()
        {
            var result = new CustomizationParams();

            // The string is assigned as returned, so unlike the flags, a null from the provider
            // replaces whatever the constructor set.
            result.OutputAssemblyPath = appSettingsProvider.Get<string>(Prefix + nameof(CustomizationParams.OutputAssemblyPath));
            // Passing the current value as the fallback keeps the CustomizationParams default: if
            // "Customization_IsDesignModeAvailable" comes back null, the property is left as it
            // was.
            result.IsDesignModeAvailable = Get(nameof(CustomizationParams.IsDesignModeAvailable), result.IsDesignModeAvailable);
            result.IsDebugMode = Get(nameof(CustomizationParams.IsDebugMode), result.IsDebugMode);
            result.GenerateInMemory = Get(nameof(CustomizationParams.GenerateInMemory), result.GenerateInMemory);
            result.GenerateDocumentationFile = Get(nameof(CustomizationParams.GenerateDocumentationFile), result.GenerateDocumentationFile);
            result.ReportCompileAndRuntimeErrors = Get(nameof(CustomizationParams.ReportCompileAndRuntimeErrors), result.ReportCompileAndRuntimeErrors);

            return result;
        }

        private bool Get(string name, bool defaultValue)
        {
            // Reading as bool? lets ?? tell a null answer apart from false, so an explicit false
            // still overrides a true default and only null falls back to defaultValue.
            return appSettingsProvider.Get<bool?>(Prefix + name) ?? defaultValue;
        }
    }
}
