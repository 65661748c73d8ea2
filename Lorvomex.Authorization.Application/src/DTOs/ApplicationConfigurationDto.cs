using System.Collections.Generic;

namespace Lorvomex.Authorization.Application.DTOs;

/// <summary>
/// Represents the configuration for an application.
/// </summary>
public class ApplicationConfigurationDto
{
    /// <summary>
    /// Gets or sets the scope of the application.
    /// </summary>
    public string? Scope { get; set; }
        
    /// <summary>
    /// Gets or sets the domain of the application.
    /// </summary>
    public string? Domain { get; set; }
}

/// <summary>
/// Data transfer object (DTO) for authentication requests.
/// </summary>
public class AuthenticationRequestDto
{
    /// <summary>
    /// Gets or sets the scopes requested for the authentication.
    /// </summary>
    public IEnumerable<string> Scopes { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to force the login.
    /// </summary>
    public bool ForceLogin { get; set; }

    /// <summary>
    /// Gets or sets the login hint for the authentication.
    /// </summary>
    public string? LoginHint { get; set; }
}
