using Lorvomex.Authorization.Application.DTOs;

namespace Lorvomex.Authorization.Application.Interfaces
{
/// <summary>
/// Defines the contract for reading authorization configuration.
/// </summary>
public interface IConfigurationReader
{
    /// <summary>
    /// Reads the configuration from the default configuration file path.
    /// </summary>
    /// <returns>The authorization configuration.</returns>
    AuthorizationB2CConfigurationDto ReadConfiguration();
    
    /// <summary>
    /// Reads the configuration from a specific configuration file path.
    /// </summary>
    /// <param name="configurationPath">The path to the configuration file.</param>
    /// <returns>The authorization configuration.</returns>
    AuthorizationB2CConfigurationDto ReadConfiguration(string configurationPath);
}
}
