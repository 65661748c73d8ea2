using System.Collections.Generic;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Interfaces;

namespace Lorvomex.Authorization.Application.Interfaces
{
/// <summary>
///     Interface that defines the contract for the authentication manager.
///     This manager is responsible for orchestrating the authentication process
///     using different strategies and authentication providers.
/// </summary>
public interface IAuthenticationManager
{
    /// <summary>
    ///     Registers an authentication provider.
    /// </summary>
    /// <param name="provider">The provider to register.</param>
    void RegisterProvider(IAuthenticationProvider provider);

    /// <summary>
    ///     Unregisters an authentication provider.
    /// </summary>
    /// <param name="provider">The provider to unregister.</param>
    void UnregisterProvider(IAuthenticationProvider provider);

    /// <summary>
    ///     Gets all registered providers.
    /// </summary>
    /// <returns>Collection of registered providers.</returns>
    IEnumerable<IAuthenticationProvider> GetProviders();

    /// <summary>
    ///     Authenticates a user using an appropriate method based on the login format and credentials.
    /// </summary>
    /// <param name="login">User's identifier (email, call, badge, etc.).</param>
    /// <param name="credential">User's password or token.</param>
    /// <param name="isCloudlogin">Determina si el login se trata de un Login para Cloud (mostrarías solo el WebView) o de un login local.</param>
    /// <param name="integrated">Indicates whether integrated authentication should be used.</param>
    /// <param name="additionalParameters">Additional parameters specific to the authentication method.</param>
    /// <returns>Result of the authentication process.</returns>
    /// <exception cref="ArgumentNullException">Thrown when the login parameter is null.</exception>
    Task<AuthenticationResult> AuthenticateAsync(
        string login,
        object credential,
        bool? isCloudlogin,
        bool integrated = false,
        Dictionary<string, object>? additionalParameters = null);
}
}
