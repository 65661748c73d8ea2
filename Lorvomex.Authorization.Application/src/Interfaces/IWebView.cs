using System;
using System.Threading.Tasks;

namespace Lorvomex.Authorization.Application.Interfaces
{

/// <summary>
/// Provides a cross-platform WebView interface with authentication and token management
/// </summary>
public interface IWebView : IDisposable
{
    /// <summary>
    /// Asynchronously initializes the WebView with the specified cache folder
    /// </summary>
    /// <param name="cacheFolder">The folder path to store user data</param>
    Task InitializeAsync(string cacheFolder);

    /// <summary>
    /// Asynchronously navigates to the specified URL
    /// </summary>
    Task NavigateAsync(string url);

    /// <summary>
    /// Asynchronously injects an authentication token into the WebView
    /// </summary>
    Task InjectTokenAsync(string token);

    /// <summary>
    /// Asynchronously clears the browsing data
    /// </summary>
    Task ClearBrowsingDataAsync();

    /// <summary>
    /// Event raised when a message is received from the WebView
    /// </summary>
    event EventHandler<WebViewMessageEventArgs> MessageReceived;

    /// <summary>
    /// Event raised before navigation begins
    /// </summary>
    event EventHandler<WebViewNavigationEventArgs> NavigationStarting;

    /// <summary>
    /// Event raised after navigation completes
    /// </summary>
    event EventHandler<WebViewNavigationEventArgs> NavigationCompleted;

    /// <summary>
    /// When the DOM has been loaded.
    /// </summary>
    event EventHandler<WebViewNavigationEventArgs> DOMContentLoaded;
}

/// <summary>
/// Event arguments for messages from WebView
/// </summary>
public class WebViewMessageEventArgs : EventArgs
{
    /// <summary>
    /// The message received from the WebView
    /// </summary>
    public string Message { get; }
    
    /// <summary>
    /// The source of the message
    /// </summary>
    public string? Source { get; }

    /// <summary>
    /// Initializes a new instance of the WebViewMessageEventArgs class
    /// </summary>
    /// <param name="message">The message received from the WebView</param>
    /// <param name="source">The source of the message</param>
    public WebViewMessageEventArgs(string message, string? source = null)
    {
        // Source is optional and stays null when the WebView gives no origin for the message.
        Message = message;
        Source = source;
    }
}

/// <summary>
/// Event arguments for WebView navigation events
/// </summary>
public class WebViewNavigationEventArgs : EventArgs
{
    /// <summary>
    /// The URI of the navigation
    /// </summary>
    public string Uri { get; }
    
    /// <summary>
    /// Indicates if the navigation was successful
    /// </summary>
    public bool IsSuccess { get; }
    
    /// <summary>
    /// The failure reason if the navigation failed
    /// </summary>
    public string? FailureReason { get; }

    /// <summary>
    /// Initializes a new instance of the WebViewNavigationEventArgs class
    /// </summary>
    /// <param name="uri">The URI of the navigation</param>
    /// <param name="isSuccess">Indicates if the navigation was successful</param>
    /// <param name="failureReason">The failure reason if the navigation failed</param>
    public WebViewNavigationEventArgs(string uri, bool isSuccess = true, string? failureReason = null)
    {
        // Success is the default, so failure must be passed explicitly along with its reason;
        // FailureReason is expected to stay null on success.
        Uri = uri;
        IsSuccess = isSuccess;
        FailureReason = failureReason;
    }
}
}
