using System;

namespace Lorvomex.Authorization.Application.Interfaces
{

/// <summary>
/// Provides a method to create custom web UI.
/// </summary>
public interface ICustomWebUIFactory : IDisposable
{
    /// <summary>
    /// Creates a custom web UI with the specified user data folder.
    /// </summary>
    /// <param name="userDataFolder">The folder path to store user data.</param>
    /// <param name="userAgentName">The user agent name to use for the WebView2.</param>
    /// <returns>An instance of ICustomWebUI.</returns>
    ICustomWebUiDisposable CreateCustomWebUI(string userDataFolder, string? userAgentName = null, string? domain = null);
}
}
