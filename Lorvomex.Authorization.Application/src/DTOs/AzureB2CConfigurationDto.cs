using System.Collections.Generic;

namespace Lorvomex.Authorization.Application.DTOs;

/// <summary>
/// Represents the configuration settings for Azure Active Directory B2C.
/// This class serves as a data transfer object (DTO) for the configuration
/// required to authenticate users via Azure AD B2C.
/// </summary>
public class AzureB2CConfigurationDto
{
    /// <summary>
    /// Gets or sets the client (application) ID registered in Azure AD.
    /// This ID identifies the application making authentication requests to Azure.
    /// </summary>
    public string ClientId { get; set; } = null!;

    /// <summary>
    /// Gets or sets the domain of the Azure AD tenant (service configuration).
    /// This domain is used to construct authentication-related URLs for the tenant.
    /// </summary>
    public string AuthenticationDomain { get; set; } = null!;

    /// <summary>
    /// Gets or sets the name of the Azure AD tenant that handles authentication.
    /// This tenant name is required to construct API and authentication endpoints.
    /// </summary>
    public string TenantName { get; set; } = null!;

    /// <summary>
    /// Gets or sets the policy used for user sign-up and sign-in flows (Device = Entra).
    /// This policy specifies the user flows configured in Azure AD B2C for authentication.
    /// </summary>
    public string PolicySignUpSignIn { get; set; } = null!;

    /// <summary>
    /// Gets or sets the list of default scopes to be requested during authentication.
    /// Scopes define the permissions and API access the application is requesting.
    /// </summary>
    public IEnumerable<string> DefaultScopes { get; set; }

    /// <summary>
    /// Gets or sets the type of access token to be requested from Azure AD.
    /// This determines whether the access token follows the OAuth 2.0 standard.
    /// </summary>
    public string TokenType { get; set; } = null!;

    /// <summary>
    /// Gets or sets additional query parameters to include in the authentication request.
    /// This is useful for passing custom parameters required by the authentication flow.
    /// </summary>
    public Dictionary<string, string> ExtraQueryParameters { get; set; }
}
