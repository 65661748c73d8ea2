using System;
using System.Threading.Tasks;

namespace Lorvomex.Authorization.Application.Interfaces
{

/// <summary>
/// Interface for creating authenticated WebView instances
/// </summary>
public interface IAuthenticatedWebViewFactory : IDisposable
{
    /// <summary>
    /// Gets the shared cache folder for all WebView instances
    /// </summary>
    string CacheFolder { get; }

    /// <summary>
    /// Asynchronously creates a new WebView with optional customization
    /// </summary>
    Task<IWebView> CreateWebViewAsync(Action<IWebView>? customInitializer = null);

    /// <summary>
    /// Gets the number of active WebView instances
    /// </summary>
    int ActiveWebViewCount { get; }

    /// <summary>
    /// Asynchronously closes all active WebView instances
    /// </summary>
    Task CloseAllWebViewsAsync();

    /// <summary>
    /// Asynchronously logs out from all active WebView instances
    /// </summary>
    Task LogoutFromAllWebViewsAsync();

    /// <summary>
    /// Members below carry no documentation; their behaviour depends on the implementation.
    /// </summary>
    void UnDisposeOnLogin();

    Task StartCacheRefreshAsync();

    void StopCacheRefresh();
}

}
