using System.Collections.Generic;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Interfaces;

namespace Lorvomex.Authorization.Application.Interfaces
{
/// <summary>
/// Provider responsible for authenticating users using different authentication methods
/// </summary>
public interface IAuthenticationProvider
{
    /// <summary>
    /// Gets the name of the authentication provider
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Gets the priority of the authentication provider
    /// </summary>
    /// <remarks>
    /// Priority 0 Password
    /// Priority 1 Token
    /// Priority 2 Integración
    /// </remarks>
    int Priority { get; }

    /// <summary>
    /// Checks if this provider can authenticate the user with the provided authentication type
    /// </summary>
    /// <param name="login">The user identifier (email, code, call sign, etc.)</param>
    /// <param name="type">The type of authentication to be used</param>
    /// <returns>True if this provider can handle the authentication, false otherwise</returns>
    bool CanAuthenticate(string login, AuthenticationType type);

    /// <summary>
    /// Authenticates a user using the appropriate method
    /// </summary>
    /// <param name="login">The user identifier</param>
    /// <param name="credential">The credential (password or token)</param>
    /// <param name="integrated">Indicates if integrated authentication should be used</param>
    /// <param name="additionalParameters">Additional parameters needed for authentication</param>
    /// <returns>The result of the authentication process</returns>
    Task<AuthenticationResult> AuthenticateAsync(
        string login,
        object credential,
        bool integrated,
        Dictionary<string?, object?>? additionalParameters = null);
}
}
