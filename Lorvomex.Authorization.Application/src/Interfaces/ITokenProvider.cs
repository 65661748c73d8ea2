using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Enums;
using Lorvomex.Authorization.Application.Interfaces.TokenCache;

namespace Lorvomex.Authorization.Application.Interfaces
{
/// <summary>
///     Represents a token provider interface.
/// </summary>
public interface ITokenProvider : IDisposable
{
    /// <summary>
    /// Gets the array of API scopes.
    /// </summary>
    public string[]? ApiScopes { get; }

    /// <summary>
    /// Gets a token for the specified scopes.
    /// </summary>
    /// <param name="scopes">An enumerable collection of scopes.</param>
    /// <returns>A task representing the asynchronous operation, which will return the token as a string.</returns>
    Task<string> GetTokenAsync(IEnumerable<string> scopes);
        
    /// <summary>
    /// Acquires a Microsoft Authentication Library (MSAL) access token silently for a collection of scopes related to an API.
    /// </summary>
    /// <param name="scopes">An array of scopes for the API method, e.g. [read:users, write:users].</param>
    /// <returns>A task that represents the asynchronous operation, returning the access token.</returns>
    Task<string?> GetAccessTokenForScopesAsync(string[] scopes);

    /// <summary>
    /// Gets a value indicating whether the current user is already authenticated.
    /// </summary>
    Task<bool> IsUserSignedInAsync();

    /// <summary>
    /// Gets the name of the current user.
    /// </summary>
    Task<string?> GetCurrentAccoutNameAsync();

    /// <summary>
    /// Signs out the current user.
    /// </summary>
    Task SignOutAsync();

    /// <summary>
    /// Sets the token cache handlers for all future authentication calls.
    /// </summary>
    void SetTokenCacheHandlers(
        Func<TokenCacheAccessArgs, Task> beforeAccessAsync,
        Func<TokenCacheAccessArgs, Task> afterAccessAsync);

    /// <summary>
    /// Set the auth mode for the provider.
    /// </summary>
    void SetAuthMode(AuthMode mode);
    
    /// <summary>
    /// Sets(override) the OpaService to provide with the unique authentication services.
    /// </summary>
    void SetOpaService(IOpaService opaService);
}
}
