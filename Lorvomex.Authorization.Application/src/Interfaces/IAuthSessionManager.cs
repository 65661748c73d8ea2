using System;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Interfaces;

namespace Lorvomex.Authorization.Application.Interfaces
{
/// <summary>
///     Interface for managing user authentication sessions.
/// </summary>
/// <remarks>
///     This interface defines methods for handling user authentication sessions, including logging in, logging out,
///     and retrieving tokens for API calls.
/// </remarks>
public interface IAuthSessionManager
{
    /// <summary>
    ///     Asynchronously retrieves the token for API calls.
    /// </summary>
    /// <param name="withLogin">A value indicating whether the user should log in if not already logged in.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the token.</returns>
    Task<string> GetTokenAsync(bool withLogin = false);

    /// <summary>
    ///     Asynchronously retrieves the token for a specific application.
    /// </summary>
    /// <param name="scope">The application scope.</param>
    /// <param name="login">A value indicating whether the user should log in if not already logged in.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the token.</returns>
    Task<string> GetTokenAsync(string scope, bool login = true);

    /// <summary>
    ///     Gets a value indicating whether the user is logged.
    /// </summary>
    Task<bool> IsLoggedAsync();

    /// <summary>
    ///     Asynchronously logs out the user.
    /// </summary>
    /// <param name="silent">A value indicating whether to log out silently without user interaction.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a boolean indicating whether the logout was successful.</returns>
    Task<bool> LogoutAsync(bool silent = false);

    /// <summary>
    ///     Asynchronously clears the cached session.
    /// </summary>
    /// <remarks>
    ///     This method is obsolete. Use the LogoutAsync method instead.
    /// </remarks>
    [Obsolete("Use LogoutAsync instead")]
    Task ClearCachedSessionAsync();

    /// <summary>
    ///     Get the current user name
    /// </summary>
    /// <returns>The user name </returns>
    Task<string> GetCurrentUserNameAsync();

    /// <summary>
    /// Obtiene el usuario actual y si es explicito 
    /// </summary>
    (string,bool) GetDesktopUser(string? cloudEmail);
}
}
