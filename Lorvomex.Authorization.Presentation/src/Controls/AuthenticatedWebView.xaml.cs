using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.Logging;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using Lorvomex.Authorization.Application.Helpers;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Presentation.Events;
using Lorvomex.Authorization.Presentation.Helpers;
using Lorvomex.Authorization.Presentation.Services;

namespace Lorvomex.Authorization.Presentation.Controls;

/// <summary>
/// UI component for authenticated WebView2 windows.
/// </summary>
public partial class AuthenticatedWebView : UserControl, IWebView
{
    private bool _disposed;
    private string _domain;
    private readonly bool _isConsoleModeEnabled;
    private readonly ILogger<AuthenticatedWebView> _logger;

    #region Events

    /// <summary>
    /// Fired when a message is received from the WebView.
    /// </summary>
    public event EventHandler<WebViewMessageEventArgs>? MessageReceived;

    /// <summary>
    /// Fired when navigation starts.
    /// </summary>
    public event EventHandler<WebViewNavigationEventArgs>? NavigationStarting;

    /// <summary>
    /// Fired when navigation completes.
    /// </summary>
    public event EventHandler<WebViewNavigationEventArgs>? NavigationCompleted;

    /// <summary>
    /// Fired when DOM content is loaded.
    /// </summary>
    public event EventHandler<WebViewNavigationEventArgs>? DOMContentLoaded;

    /// <summary>
    /// Fired when navigation starts with CoreWebView2 event args for detailed tracing.
    /// </summary>
    public event EventHandler<CoreWebView2NavigationStartingEventArgs>? CoreNavigationStarting;

    /// <summary>
    /// Fired when navigation completes with CoreWebView2 event args for detailed tracing.
    /// </summary>
    public event EventHandler<CoreWebView2NavigationCompletedEventArgs>? CoreNavigationCompleted;

    /// <summary>
    /// Fired when DOM content is loaded with CoreWebView2 event args for detailed tracing.
    /// </summary>
    public event EventHandler<CoreWebView2DOMContentLoadedEventArgs>? CoreDOMContentLoaded;

    /// <summary>
    /// Fired when the component is being disposed, before WebView cleanup occurs.
    /// Used to coordinate cleanup operations and prevent race conditions.
    /// </summary>
    public new event EventHandler? Disposing;

    /// <summary>
    /// Fired when a file download is starting.
    /// Provides the ability to customize save location or cancel the download.
    /// Subscribers should set TargetPath to specify a custom save location,
    /// or set Cancel = true to prevent the download.
    /// </summary>
    public event EventHandler<WebViewDownloadStartingEventArgs>? DownloadStarting;

    #endregion

    /// <summary>
    /// Gets the WebView2 control inside the window.
    /// </summary>
    public WebView2 WebViewControl => webView;

    /// <summary>
    /// Initializes a new instance of the AuthenticatedWebView component.
    /// The component shares the global WebView2 environment to avoid conflicts when multiple
    /// instances are created for different routes.
    /// </summary>
    /// <param name="loggerFactory">The logger factory for logging operations (required).</param>
    public AuthenticatedWebView(ILoggerFactory loggerFactory)
    {
        // The null check applies to what CreateLogger returns; a null loggerFactory itself fails
        // with NullReferenceException before the throw is reached.
        _logger = loggerFactory.CreateLogger<AuthenticatedWebView>()
                  ?? throw new ArgumentNullException(nameof(loggerFactory));

        // Must run before the subscription below, because the webView field is only assigned by
        // the generated InitializeComponent.
        InitializeComponent();

        // Subscribe to core event handlers
        webView.CoreWebView2InitializationCompleted += OnWebView2InitializationCompleted;
        // Unloading disposes the control for good: after this webView is null, so a control
        // removed and re-added to the visual tree cannot be reused.
        Unloaded += (s, e) => Dispose();
        
        // Check console mode setting
        _isConsoleModeEnabled = bool.TryParse(ConfigurationManager.AppSettings["WebViewConsoleEnabled"], out var enabled) && enabled;
    }

    /// <summary>
    /// Handles the CoreWebView2 initialization completion and sets up event handlers.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">The initialization completion event arguments.</param>
    private void OnWebView2InitializationCompleted(object? sender, CoreWebView2InitializationCompletedEventArgs e)
    {
        // Call our existing method that handles the CoreWebView2 settings
        OnCoreWebView2InitializationCompleted(sender!, e);

        // Subscribe to download events after CoreWebView2 is initialized
        if (e.IsSuccess && webView.CoreWebView2 is not null)
        {
            // Subscribed only after a successful initialization because CoreWebView2 is null until
            // then; a failed initialization leaves downloads unhandled by this control.
            webView.CoreWebView2.DownloadStarting += CoreWebView2_DownloadStarting;
        }
    }

    /// <summary>
    /// Handles CoreWebView2 DownloadStarting event.
    /// Raises the DownloadStarting event for consumers to customize save location
    /// or cancel the download. If no handler is registered, uses a default Save dialog.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">The download starting event arguments.</param>
    private void CoreWebView2_DownloadStarting(object? sender, CoreWebView2DownloadStartingEventArgs e)
    {
        // Any exception, including one thrown from a consumer's DownloadStarting handler, ends in
        // the catch below and cancels the download.
        try
        {
            LoggerExtensions.LogDebug(_logger, "Download starting: {FilePath}", e.ResultFilePath);

            // ResultFilePath is the browser's proposed path; a null value makes the constructor
            // throw, which cancels the download through the catch.
            var args = new WebViewDownloadStartingEventArgs(e.ResultFilePath);

            // With any subscriber attached, the default Save dialog and its path validation are
            // skipped; the handler alone decides where the file goes.
            if (DownloadStarting is not null)
            {
                // Raise event and let consumer handle the save location
                DownloadStarting(this, args);

                // Cancel wins over TargetPath: when both are set, the download is cancelled and
                // TargetPath is ignored.
                if (args.Cancel)
                {
                    LoggerExtensions.LogDebug(_logger, "Download cancelled by consumer handler");
                    e.Cancel = true;
                    return;
                }

                // A null or empty TargetPath leaves the browser's own path and handling untouched.
                if (!string.IsNullOrEmpty(args.TargetPath))
                {
                    LoggerExtensions.LogInformation(_logger, "Download target set by handler: {Path}", args.TargetPath);
                    e.ResultFilePath = args.TargetPath;
                    e.Handled = false; // Let browser handle the download to custom path
                }
            }
            else
            {
                // Default behavior: show Save dialog
                LoggerExtensions.LogDebug(_logger, "No DownloadStarting handler registered, using default dialog");
                // Runs synchronously on the UI thread inside the browser event, so the download
                // waits until the modal dialog closes.
                HandleDownloadWithDefaultDialog(e, args);
            }
        }
        catch (Exception ex)
        {
            LoggerExtensions.LogError(_logger, ex, "Error handling file download");
            // Cancelling here means a failure never falls through to the browser saving to its own
            // default location.
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Handles download using the default WPF SaveFileDialog.
    /// Validates the selected path stays within user profile.
    /// </summary>
    private void HandleDownloadWithDefaultDialog(
        CoreWebView2DownloadStartingEventArgs e,
        WebViewDownloadStartingEventArgs args)
    {
        // Only sets the folder the dialog opens in; the user can still browse elsewhere, which is
        // why the chosen path is validated afterwards.
        var downloadsFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
            "Downloads");

        // DefaultExt comes from the downloaded name without its dot, e.g. "pdf", and AddExtension
        // appends it when the user types a name without one.
        var saveFileDialog = new Microsoft.Win32.SaveFileDialog
        {
            Filter = "Pliki PDF (*.pdf)|*.pdf|Pliki XML (*.xml)|*.xml|Wszystkie pliki (*.*)|*.*",
            FileName = args.FileName,
            DefaultExt = args.Extension?.TrimStart('.'),
            AddExtension = true,
            InitialDirectory = downloadsFolder
        };

        // ShowDialog returns bool?; only an explicit true counts as confirmed, so false or null
        // both cancel.
        if (saveFileDialog.ShowDialog() == true)
        {
            // Security: Validate that user-selected path is still within UserProfile
            if (!ValidateDownloadPath(saveFileDialog.FileName))
            {
                LoggerExtensions.LogWarning(_logger, "Download path validation failed: {Path}", saveFileDialog.FileName);
                e.Cancel = true;
                return;
            }

            LoggerExtensions.LogInformation(_logger, "User selected file path: {FilePath}", saveFileDialog.FileName);
            e.ResultFilePath = saveFileDialog.FileName;
            // Handled is true so the browser shows no UI of its own, since this dialog has already
            // taken the path.
            e.Handled = true;
        }
        else
        {
            LoggerExtensions.LogDebug(_logger, "User cancelled download");
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Validates that the download path is safe (within allowed directories).
    /// Delegates to DownloadPathValidator.
    /// </summary>
    private bool ValidateDownloadPath(string? path)
    {
        // The first callback receives the resolved full path that failed the check, the second an
        // error message when validation itself fails.
        return DownloadPathValidator.Validate(
            path,
            fullPath => _logger.LogWarning("Download path outside user profile: {Path}", fullPath),
            msg => _logger.LogError("Path validation error: {Message}", msg));
    }

    /// <summary>
    /// Initializes the WebView2 component with the shared environment from SharedWebView2EnvironmentManager.
    /// This method ensures all WebView2 instances share the same environment to maintain cookie isolation,
    /// session consistency, and proper asset management.
    /// </summary>
    /// <param name="cacheFolder">The cache folder path for WebView2 data storage.</param>
    /// <exception cref="InvalidOperationException">
    /// Thrown when WebView2 environment creation or control initialization fails.
    /// Wraps the underlying exception with context.
    /// </exception>
    public async Task InitializeAsync(string cacheFolder)
    {
        try
        {
            LoggerExtensions.LogDebug(_logger, "Starting initialization with cache folder: {CacheFolder}", cacheFolder);

            LoggerExtensions.LogDebug(_logger, "Creating environment...");
            // The await keeps the calling context, so the next call touches the WebView2 control
            // on the UI thread.
            var environment = await SharedWebView2EnvironmentManager
                .GetSharedEnvironmentAsync(cacheFolder);

            // Initialize using helper with consistent settings
            await WebViewInitializationHelper.EnsureCoreWebView2InitializedAsync(webView, environment);
            LoggerExtensions.LogDebug(_logger, "WebViewInitializationHelper.EnsureCoreWebView2InitializedAsync completed successfully");
        }
        catch (Exception e)
        {
            LoggerExtensions.LogError(_logger, e, "Initialization failed");
            throw new InvalidOperationException($"Failed to initialize WebView2: {e.Message}", e);
        }
    }

    /// <summary>
    /// Simplified initialization method that properly configures CoreWebView2 settings using the CoreWebView2InitializationCompleted event.
    /// This method follows Microsoft's recommended pattern:
    /// 1. Initialize WebView2 with CoreWebView2 => null
    /// 2. EnvironmentOptions are properly configured BEFORE CoreWebView2 initialization
    /// 3. Settings are configured in the CoreWebView2InitializationCompleted event when they're available
    /// </summary>
    /// <param name="environment">The pre-configured CoreWebView2 environment.</param>
    /// <exception cref="InvalidOperationException">
    /// Thrown when WebView2 environment creation or control initialization fails.
    /// Wraps the underlying exception with context.
    /// </exception>
    public async Task InitializeAsync(CoreWebView2Environment environment)
    {
        try
        {
            LoggerExtensions.LogDebug(_logger, "Starting simplified initialization...");
            // Returns before the WindowCloseRequested subscription, so a control initialized
            // through the other overload never receives that handler.
            if (webView.CoreWebView2 is not null)
            {
                LoggerExtensions.LogDebug(_logger, "Already initialized, returning early");
                return;
            }

            // Initialize using helper
            LoggerExtensions.LogDebug(_logger, "Using WebViewInitializationHelper.EnsureCoreWebView2InitializedAsync...");
            // Once this completes, CoreWebView2 is expected to be non-null, since the next
            // statement dereferences it unchecked.
            await WebViewInitializationHelper.EnsureCoreWebView2InitializedAsync(webView, environment);

            // CRITICAL: Subscribe to WindowCloseRequested to handle window.close() from JavaScript
            // This is raised when JavaScript calls window.close() - we must manually close in this case
            webView.CoreWebView2.WindowCloseRequested += (s, e) =>
            {
                // Close the WebView2 - the window that contains this control will handle the actual close
                webView.Dispose();
            };

            LoggerExtensions.LogDebug(_logger, "Initialization completed successfully");
        }
        catch (Exception e)
        {
            LoggerExtensions.LogError(_logger, e, "Initialization failed");
            throw new InvalidOperationException($"Failed to initialize WebView2: {e.Message}", e);
        }
    }

    /// <summary>
    /// Navigates the WebView to the specified URL.
    /// </summary>
    /// <param name="url">The URL to navigate to.</param>
    /// <exception cref="InvalidOperationException">Thrown when WebView is not initialized.</exception>
    public async Task NavigateAsync(string url)
    {
        try
        {
            LoggerExtensions.LogDebug(_logger, "NavigateAsync called with URL: '{Url}'", url);

            // Extract domain for WebResourceRequested filter
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                _domain = $"{uri.Scheme}://{uri.Host}";
                LoggerExtensions.LogDebug(_logger, "Parsed domain: '{Domain}'", _domain);
            }
            else
            {
                LoggerExtensions.LogDebug(_logger, "Failed to parse URL as absolute URI: '{Url}'", url);

                // If it is not a valid URI, try to correct it
                if (!string.IsNullOrEmpty(url) && !url.StartsWith("http://") && !url.StartsWith("https://"))
                {
                    url = $"https://{url}";
                    LoggerExtensions.LogDebug(_logger, "Fixed URL by adding https://: '{Url}'", url);

                    if (Uri.TryCreate(url, UriKind.Absolute, out uri))
                    {
                        _domain = $"{uri.Scheme}://{uri.Host}";
                        LoggerExtensions.LogDebug(_logger, "Fixed URL parsed successfully, domain: '{Domain}'", _domain);
                    }
                }
            }

            // Use CoreWebView2 directly for navigation
            if (webView.CoreWebView2 is null)
            {
                LoggerExtensions.LogError(_logger, "CoreWebView2 is null - not initialized!");
                throw new InvalidOperationException("WebView2 is not initialized. Call InitializeAsync first.");
            }

            LoggerExtensions.LogDebug(_logger, "Calling CoreWebView2.Navigate with URL: '{Url}'", url);
            // This will raise NavigationStarting → NavigationCompleted events
            webView.CoreWebView2.Navigate(url);
            LoggerExtensions.LogDebug(_logger, "Navigate call completed successfully");

            // Navigate only starts navigation; the returned task does not wait for the page to
            // load.
            await Task.CompletedTask;
        }
        catch (Exception e)
        {
            LoggerExtensions.LogError(_logger, e, "NavigateAsync failed");
            throw;
        }
    }

    /// <summary>
    /// Injects an authentication token into the WebView for SPA consumption.
    /// NOTE: In BFF mode, this method typically injects a session indicator rather than actual tokens,
    /// as tokens are stored securely on the server side.
    /// </summary>
    /// <param name="token">The authentication token to inject.</param>
    public async Task InjectTokenAsync(string token)
    {
        try
        {
            if (webView?.CoreWebView2 is null)
            {
                LoggerExtensions.LogDebug(_logger, "Cannot inject token - CoreWebView2 not initialized");
                return;
            }

            if (string.IsNullOrEmpty(token))
            {
                LoggerExtensions.LogDebug(_logger, "No token to inject");
                return;
            }

            LoggerExtensions.LogDebug(_logger, "Injecting authentication token...");

            // Escapes backslashes first, then single quotes, so the token stays inside the
            // single-quoted JavaScript string: a'b becomes a\'b.
            var escapedToken = token.Replace("\\", "\\\\").Replace("'", "\\'");

            // The token is only written into documents whose scheme and host match the expected site.
            var expectedOrigin = !string.IsNullOrEmpty(_domain)
                ? _domain
                : (Uri.TryCreate(webView.CoreWebView2.Source, UriKind.Absolute, out var source) ? $"{source.Scheme}://{source.Host}" : string.Empty);

            // Inject token into the WebView's session storage
            // This makes the token available to the SPA
            var script = $@"
                    try {{
                        if (location.protocol + '//' + location.hostname === '{expectedOrigin}') {{
                            sessionStorage.setItem('access_token', '{escapedToken}');
                            sessionStorage.setItem('auth_timestamp', '{DateTimeOffset.UtcNow.ToUnixTimeSeconds()}');
                            console.log('Token injected successfully');
                        }}
                    }} catch (e) {{
                        console.error('Failed to inject token:', e);
                    }}
                ";

            // The script runs on every later document creation, not the current page, and each
            // call adds another script, so repeated injections accumulate.
            _ = await webView.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(script);

            LoggerExtensions.LogDebug(_logger, "Token injection script added successfully");
        }
        catch (Exception e)
        {
            LoggerExtensions.LogWarning(_logger, e, "Failed to inject token");
        }
    }

    /// <summary>
    /// Handles CoreWebView2 initialization completion.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">The initialization completion event arguments.</param>
    private void OnCoreWebView2InitializationCompleted(object? sender, CoreWebView2InitializationCompletedEventArgs e)
    {
        if (e.IsSuccess && webView.CoreWebView2 is not null)
        {
            // Configure CoreWebView2 settings for authenticated WebView2
            // These settings are only available AFTER successful CoreWebView2 initialization
            if (!_isConsoleModeEnabled)
            {
                // Settings exist only after a successful initialization, which is why they are
                // configured here and not in the constructor.
                var coreWebView2Settings = webView.CoreWebView2?.Settings;

                if (coreWebView2Settings == null)
                {
                    // Thrown inside an event handler, so it is raised from the initialization
                    // callback, not from an InitializeAsync call.
                    throw new InvalidOperationException("Ustawienia WebView2 są niedostępne.");
                }

                coreWebView2Settings.AreDefaultContextMenusEnabled = true;
                coreWebView2Settings.AreDevToolsEnabled = false;
                coreWebView2Settings.IsStatusBarEnabled = false;
                coreWebView2Settings.IsBuiltInErrorPageEnabled = false;
            }
            
            // Setup event handlers for WebView2
            webView.CoreWebView2.WebMessageReceived += OnWebMessageReceived;
            // Lambdas cannot be unsubscribed, so these forwarders stay attached until the
            // CoreWebView2 instance is released.
            webView.CoreWebView2.NavigationStarting += (s, args) =>
            {
                NavigationStarting?.Invoke(this, new WebViewNavigationEventArgs(args.Uri, true));
                // Forward CoreWebView2 event for detailed tracing
                CoreNavigationStarting?.Invoke(this, args);
            };
            webView.CoreWebView2.NavigationCompleted += (s, args) =>
            {
                // CoreWebView2NavigationCompletedEventArgs carries no URI, so the simple event
                // gets a "NavigationId:<id>" label instead.
                NavigationCompleted?.Invoke(this, new WebViewNavigationEventArgs($"NavigationId:{args.NavigationId}", args.IsSuccess));
                // Forward CoreWebView2 event for detailed tracing
                CoreNavigationCompleted?.Invoke(this, args);
            };
            webView.CoreWebView2.DOMContentLoaded += (s, args) =>
            {
                DOMContentLoaded?.Invoke(this, new WebViewNavigationEventArgs("DOM_LOADED", true));
                // Forward CoreWebView2 event for detailed tracing
                CoreDOMContentLoaded?.Invoke(this, args);
            };

            // Setup resource filter
            if (!string.IsNullOrEmpty(_domain))
            {
                // Added only when NavigateAsync has already set _domain before initialization
                // completes; otherwise no filter is ever registered.
                webView.CoreWebView2.AddWebResourceRequestedFilter($"{_domain}/*", CoreWebView2WebResourceContext.All);
            }
        }
    }

    /// <summary>
    /// Handles web messages from the WebView.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">The web message received event arguments.</param>
    private void OnWebMessageReceived(object? sender, CoreWebView2WebMessageReceivedEventArgs e)
    {
        try
        {
            // Throws when the page posted a non-string message; the catch below logs it and drops
            // the message.
            var messageJson = e.TryGetWebMessageAsString();

            // Forward to event handlers
            MessageReceived?.Invoke(this, new WebViewMessageEventArgs(messageJson, "WebView"));
        }
        catch (Exception ex)
        {
            LoggerExtensions.LogWarning(_logger, ex, "Failed to process web message");
        }
    }

    /// <summary>
    /// Disposes the UserControl and its WebView properly including Win32 resources.
    /// Implements IDisposable.
    /// </summary>
    public new void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Clears the WebView's cache and cookies without closing the control.
    /// Useful for reusing the control for different SSO sessions.
    /// </summary>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task ClearBrowsingDataAsync()
    {
        try
        {
            // OPTIMIZED: Check dispatcher before invoke to avoid unnecessary marshaling
            if (!Dispatcher.CheckAccess())
            {
                // The outer await waits for the dispatcher call, the inner one for the Task it
                // returns, so the caller resumes only after clearing finishes.
                await await Dispatcher.InvokeAsync(ClearBrowsingDataAsync);
                return;
            }

            // Clear browser data via Profile API
            if (webView?.CoreWebView2?.Profile is not null)
            {
                try
                {
                    // Covers cookies, local storage and the caches; other kinds such as session
                    // storage or IndexedDB are left as they are.
                    var dataKinds = CoreWebView2BrowsingDataKinds.FileSystems
                                  | CoreWebView2BrowsingDataKinds.LocalStorage
                                  | CoreWebView2BrowsingDataKinds.CacheStorage
                                  | CoreWebView2BrowsingDataKinds.Cookies
                                  | CoreWebView2BrowsingDataKinds.ServiceWorkers;

                    // Await the actual completion, not just the scheduling
                    await webView.CoreWebView2.Profile.ClearBrowsingDataAsync(dataKinds);
                    LoggerExtensions.LogDebug(_logger, "Profile browsing data cleared");
                }
                catch (Exception profileEx)
                {
                    // Some versions don't support all data types
                    LoggerExtensions.LogWarning(_logger, profileEx, "Profile clearing failed (may not be supported)");
                }
            }
            else
            {
                LoggerExtensions.LogDebug(_logger, "Brak obiektu Webview i/lub profilu. Nie ma co wylogować.");
            }
        }
        catch (Exception e)
        {
            LoggerExtensions.LogError(_logger, e, "Error during webview logout");
            throw;
        }
    }

    /// <summary>
    /// Releases the unmanaged resources used by the AuthenticatedWebView and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">If set to true, releases both managed and unmanaged resources.
    /// If set to false, releases only unmanaged resources.</param>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposed && disposing)
        {
            try
            {
                // Raise Disposing event BEFORE cleanup to allow coordination
                // with consumer components (view models, handlers) that need to unsubscribe
                // from WebView2 events before the WebView is torn down, preventing race conditions
                LoggerExtensions.LogDebug(_logger, "Raising Disposing event before cleanup");
                // Raised before teardown so subscribers can still reach webView and CoreWebView2
                // while they unsubscribe.
                Disposing?.Invoke(this, EventArgs.Empty);

                // Ensure WebView2 disposal happens on UI thread to avoid STA violations
                if (Dispatcher.CheckAccess())
                {
                    DisposeWebViewResources();
                }
                else
                {
                    // Dispatcher.Invoke blocks the calling thread until disposal finishes on the
                    // UI thread.
                    Dispatcher.Invoke(() => DisposeWebViewResources());
                }
            }
            catch (Exception e)
            {
                LoggerExtensions.LogError(_logger, e, "Error during disposal");
            }
            finally
            {
                // Always mark as disposed, even if cleanup failed
                // This prevents double-disposal crashes
                _disposed = true;
            }
        }
    }

    /// <summary>
    /// Disposes WebView2 resources properly. Must be called on UI thread.
    /// </summary>
    private void DisposeWebViewResources()
    {
        // First, unsubscribe from event handlers to prevent memory leaks
        if (webView?.CoreWebView2 is not null)
        {
            // Only the named handlers can be removed; the lambda subscriptions and the
            // WindowCloseRequested handler stay attached.
            webView.CoreWebView2.DownloadStarting -= CoreWebView2_DownloadStarting;
            webView.CoreWebView2.WebMessageReceived -= OnWebMessageReceived;
        }
        
        // Properly dispose WebView2's Win32 resources
        // Must be called on UI thread to avoid STA violations
        if (webView is not null)
        {
            webView.CoreWebView2InitializationCompleted -= OnWebView2InitializationCompleted;
            webView.Dispose(); // This calls WebView2's Dispose method which destroys Win32 window
            // After this, members that touch webView without a null check, such as NavigateAsync,
            // throw NullReferenceException.
            webView = null; // Clear reference to help garbage collection
        }
    }
}
