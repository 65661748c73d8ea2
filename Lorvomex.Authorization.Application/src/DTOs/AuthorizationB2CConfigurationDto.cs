using System.Collections.Generic;

namespace Lorvomex.Authorization.Application.DTOs;

/// <summary>
/// Represents the configuration details for an AuthorizationB2C instance.
/// </summary>
public class AuthorizationB2CConfigurationDto
{
    /// <summary>
    /// Gets or sets the domain used for authentication.
    /// </summary>
    public string? AuthDomain { get; set; }
    
    /// <summary>
    /// Gets or sets the tenant name used for Azure B2C.
    /// </summary>
    public string? TenantName { get; set; }

    /// <summary>
    /// Gets or sets the policy for sign-up and sign-in (Device=EntraId).
    /// </summary>
    public string? PolicySignUpSignIn { get; set; }

    /// <summary>
    /// Gets or sets the client ID for the application.
    /// </summary>
    public string? ClientId { get; set; }
        
    /// <summary>
    /// Gets or sets the domain used for azure functions.
    /// </summary>
    public string? ApiDomain { get; set; }

    /// <summary>
    /// Gets or sets the dictionary of applications.
    /// </summary>
    public Dictionary<string, ApplicationConfigurationDto> Applications { get; set; } = new();

    /// <summary>
    /// Gets or sets the dictionary of cloud functions.
    /// </summary>
    public Dictionary<string, CloudFunctionDataDto> CloudFunctions { get; set; } = new();
}
