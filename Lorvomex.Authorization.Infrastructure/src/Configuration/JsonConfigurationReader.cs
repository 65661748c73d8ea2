using Newtonsoft.Json;
using Lorvomex.Authorization.Application.DTOs;
using Lorvomex.Authorization.Application.Interfaces;
using System;
using System.IO;

namespace Lorvomex.Authorization.Infrastructure.Configuration
{
    /// <summary>
    /// JSON configuration reader for Azure B2C settings from file.
    /// Implements IConfigurationReader to provide Azure B2C configuration data from a JSON file.
    /// </summary>
    public class JsonConfigurationReader : IConfigurationReader
    {
        /// <summary>
        /// Default path to the Azure B2C configuration file.
        /// </summary>
        private string DefaultConfigurationPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "appsettings.sso.json");

        /// <summary>
        /// Initializes a new instance of the JsonConfigurationReader class.
        /// Uses the default configuration path (appsettings.sso.json in the application directory).
        /// </summary>
        public JsonConfigurationReader()
        { }

        /// <summary>
        /// Reads and returns the Azure B2C configuration using the default configuration path.
        /// </summary>
        /// <returns>Configuration data as AuthorizationB2CConfigurationDto.</returns>
        /// <exception cref="FileNotFoundException">Thrown when configuration file is missing.</exception>
        /// <exception cref="InvalidOperationException">Thrown when reading or deserialization fails.</exception>
        public AuthorizationB2CConfigurationDto ReadConfiguration()
        {
            return ReadConfiguration(DefaultConfigurationPath);
        }

        /// <summary>
        /// Reads and returns the Azure B2C configuration from the specified file path.
        /// </summary>
        /// <param name="configurationPath">Full path to the configuration file.</param>
        /// <returns>Configuration data as AuthorizationB2CConfigurationDto.</returns>
        /// <exception cref="FileNotFoundException">Thrown when configuration file is missing.</exception>
        /// <exception cref="InvalidOperationException">Thrown when reading or deserialization fails.</exception>
        public AuthorizationB2CConfigurationDto ReadConfiguration(string configurationPath)
        {
            if (string.IsNullOrWhiteSpace(configurationPath))
                throw new ArgumentException("Configuration path cannot be null or empty", nameof(configurationPath));

            // This check sits outside the try, so a missing file reaches the caller as
            // FileNotFoundException rather than InvalidOperationException.
            if (!File.Exists(configurationPath))
                throw new FileNotFoundException($"Configuration file not found: {configurationPath}");

            try
            {
                // The whole file is read into memory and then deserialized.
                var configDto = JsonConvert.DeserializeObject<AuthorizationB2CConfigurationDto>(File.ReadAllText(configurationPath));

                // A file whose content is the JSON literal null deserializes to null instead of
                // throwing.
                if (configDto == null)
                    throw new InvalidOperationException("Failed to deserialize configuration file");

                return configDto;
            }
            catch (JsonException ex)
            {
                // The original exception is kept as InnerException so the parse position is not
                // lost.
                throw new InvalidOperationException($"Failed to parse configuration file: {ex.Message}", ex);
            }
            catch (Exception ex)
            {
                // Any other failure during reading, such as I/O or access errors, is rethrown as
                // InvalidOperationException.
                throw new InvalidOperationException($"Error reading configuration file: {ex.Message}", ex);
            }
        }
    }
}
