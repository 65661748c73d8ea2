using System.Collections.Generic;

namespace Lorvomex.Authorization.Application.Interfaces
{
/// <summary>
///     Represents the result of an authentication attempt
/// </summary>
public class AuthenticationResult
{
    /// <summary>
    ///     Gets or sets a value indicating whether the authentication was successful
    /// </summary>
    public bool Success { get; set; }

    /// <summary>
    ///     Gets or sets the user ID if authentication was successful
    /// </summary>
    public string UserId { get; set; }

    /// <summary>
    ///     Gets or sets the display name of the user, if available
    /// </summary>
    public string DisplayName { get; set; }

    /// <summary>
    ///     Gets or sets the error message if authentication failed
    /// </summary>
    public string? ErrorMessage { get; set; }

    /// <summary>
    ///     Gets or sets additional authentication data returned by the authentication provider
    /// </summary>
    public Dictionary<string, object> AdditionalData { get; set; }

    /// <summary>
    ///     Creates an authentication result for a successful authentication
    /// </summary>
    /// <param name="userId">The ID of the authenticated user</param>
    /// <param name="displayName">The display name of the authenticated user</param>
    /// <param name="additionalData">Additional authentication data</param>
    /// <returns>An AuthenticationResult indicating success</returns>
    public static AuthenticationResult IsSuccess(string userId, string? displayName = null, Dictionary<string, object>? additionalData = null)
    {
        // The dictionary is never null on success: a missing additionalData becomes an empty
        // dictionary, so callers can read AdditionalData without a null check.
        return new AuthenticationResult
        {
            Success = true,
            UserId = userId,
            DisplayName = displayName,
            AdditionalData = additionalData ?? new Dictionary<string, object>()
        };
    }

    /// <summary>
    ///     Creates an authentication result for a failed authentication
    /// </summary>
    /// <param name="errorMessage">The error message describing why authentication failed</param>
    /// <returns>An AuthenticationResult indicating failure</returns>
    public static AuthenticationResult Failure(string errorMessage)
    {
        // A failure leaves UserId and DisplayName unset (null) but still gives an empty
        // AdditionalData, so code that reads AdditionalData behaves the same on both paths.
        return new AuthenticationResult
        {
            Success = false,
            ErrorMessage = errorMessage,
            AdditionalData = new Dictionary<string, object>()
        };
    }
}
}
