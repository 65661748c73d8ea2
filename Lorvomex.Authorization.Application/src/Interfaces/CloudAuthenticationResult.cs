/*
 * Holds the outcome of a cloud login: one constructor builds a success with token, expiry and
 * scopes, the other a failure with only an error.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.Authorization.Application.Interfaces
{
public class CloudAuthenticationResult
{
    public bool IsSuccess { get; }
    public string AccessToken { get; }
    public DateTime ExpiresOn { get; }
    public IEnumerable<string> Scopes { get; }
    public string? Error { get; }

    public CloudAuthenticationResult(string accessToken, DateTime expiresOn, IEnumerable<string> scopes)
    {
        IsSuccess = true;
        AccessToken = accessToken;
        ExpiresOn = expiresOn;
        Scopes = scopes;
    }

    /// <summary>
    /// AccessToken and Scopes stay null here, and ExpiresOn keeps its default.
    /// </summary>
    public CloudAuthenticationResult(string error)
    {
        IsSuccess = false;
        Error = error;
    }
}
}
