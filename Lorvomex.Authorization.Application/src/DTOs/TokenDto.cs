using System;
using System.Collections.Generic;

namespace Lorvomex.Authorization.Application.DTOs;

/// <summary>
/// Represents a token used for authentication and authorization.
/// </summary>
public class TokenDto
{
    /// <summary>
    /// Gets or sets the access token.
    /// </summary>
    public string? AccessToken { get; set; }

    /// <summary>
    /// Gets or sets the expiration date of the token.
    /// </summary>
    public DateTime ExpiresOn { get; set; }

    /// <summary>
    /// Gets or sets the scopes of the token.
    /// </summary>
    public IEnumerable<string>? Scopes { get; set; }

    /// <summary>
    /// Gets or sets the token type.
    /// </summary>
    public string TokenType { get; set; }

    /// <summary>
    /// Gets or sets the user ID associated with the token.
    /// </summary>
    public string? UserId { get; set; }

    /// <summary>
    /// Gets or sets the display name of the user associated with the token.
    /// </summary>
    public string? UserDisplayName { get; set; }
}
