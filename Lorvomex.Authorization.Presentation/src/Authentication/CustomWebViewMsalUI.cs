using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Lorvomex.Authorization.Presentation.Services;
using Lorvomex.Authorization.Presentation.Helpers;
using Lorvomex.Authorization.Application.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensibility;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Web.WebView2.Core;

namespace Lorvomex.Authorization.Presentation.Authentication
{
    public class CustomWebViewMsalUI : ICustomWebUiDisposable
    {
        private const string TitleProduction = "Zaloguj się przez Lorvomex ID";
        private const string TitleStage = "Zaloguj się przez Lorvomex ID - STAGE";
        private const string TitleDev = "Zaloguj się przez Lorvomex ID - DEV";
        private readonly string _userDataFolder;
        private readonly string _userAgentName;
        private readonly string _domain;
        private readonly IAzureB2CConfiguration _cloudConfig;
        private readonly ILogger<CustomWebViewMsalUI> _logger;
        private Window _window;
        private Microsoft.Web.WebView2.Wpf.WebView2 _webView;
        private Grid _container;
        private bool _disposed;

        // Store event handlers for proper cleanup
        private EventHandler<CoreWebView2InitializationCompletedEventArgs> _initializationCompletedHandler;
        private EventHandler<CoreWebView2NavigationStartingEventArgs> _navigationStartingHandler;
        private RoutedEventHandler _windowLoadedHandler;
        private EventHandler _windowClosedHandler;

        // P/Invoke for showCursor
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int ShowCursor(bool bShow);

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomWebViewMsalUI"/> class.
        /// </summary>
        /// <param name="userDataFolder">User data folder for WebView2 cache and data.</param>
        /// <param name="cloudConfig">Azure B2C configuration used to determine the authentication domain for cookie cleanup.</param>
        /// <param name="userAgentName">User agent name for web requests. Defaults to "Lorvomex Authorization".</param>
        /// <param name="domain">Custom domain for resource filtering. If null, no filter is added.</param>
        /// <param name="loggerFactory">Logger factory for logging.</param>
        public CustomWebViewMsalUI(string userDataFolder, IAzureB2CConfiguration cloudConfig = null, string userAgentName = "Lorvomex Authorization", string domain = null, ILoggerFactory loggerFactory = null)
        {
            // The logger factory is required even though it is declared optional, because a null
            // factory is rejected here.
            if (userDataFolder == null) throw new ArgumentNullException(nameof(userDataFolder));
            if (loggerFactory == null) throw new ArgumentNullException(nameof(loggerFactory));
            _userDataFolder = userDataFolder;
            _userAgentName = userAgentName;
            _domain = domain;
            _cloudConfig = cloudConfig;
            _logger = loggerFactory.CreateLogger<CustomWebViewMsalUI>();

            // Ensure the user data folder exists
            Directory.CreateDirectory(_userDataFolder);
        }

        /// <summary>
        /// Acquires authorization code by showing custom WebView2 window.
        /// </summary>
        /// <param name="authorizationUri">Authorization URI to navigate to.</param>
        /// <param name="redirectUri">Expected redirect URI to intercept.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task that returns redirect Uri containing auth code.</returns>
        public Task<Uri> AcquireAuthorizationCodeAsync(Uri authorizationUri, Uri redirectUri, CancellationToken cancellationToken)
        {
            // Each instance can be used only until Dispose. After that, a new instance is needed
            // for another sign-in.
            if (_disposed) throw new ObjectDisposedException(nameof(CustomWebViewMsalUI));

            _logger.LogDebug("=== AcquireAuthorizationCodeAsync CALLED ===");
            _logger.LogDebug("Authorization URI: {AuthorizationUri}", authorizationUri);
            _logger.LogDebug("Redirect URI: {RedirectUri}", redirectUri);
            _logger.LogDebug("User Data Folder: {UserDataFolder}", _userDataFolder);
            
            // Create TaskCompletionSource to handle the authentication result
            var tcs = new TaskCompletionSource<Uri>();

            // Ensure we're on the UI thread
            if (System.Windows.Application.Current?.Dispatcher != null)
            {
                // WPF windows must be created on the dispatcher thread. Off that thread, the work
                // is queued with BeginInvoke and the caller only waits on the returned task.
                if (System.Windows.Application.Current.Dispatcher.CheckAccess())
                {
                    // Already on UI thread
                    CreateAndShowWindow(authorizationUri, redirectUri, cancellationToken, tcs);
                }
                else
                {
                    // Switch to UI thread
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        CreateAndShowWindow(authorizationUri, redirectUri, cancellationToken, tcs);
                    }));
                }
            }
            else
            {
                // No dispatcher available, try to create window directly
                CreateAndShowWindow(authorizationUri, redirectUri, cancellationToken, tcs);
            }

            // The task completes from the window's event handlers: with the redirect URI, with an
            // exception on initialization failure, or as cancelled when the window closes first.
            return tcs.Task;
        }

        /// <summary>
        /// Performs webview cookie cleanup operations.
        /// </summary>
        private async Task ClearBrowsingDataAsync()
        {
            try
            {
                var profile = _webView?.CoreWebView2?.Profile;
                // If there is no CoreWebView2 or profile yet, for example before initialization or
                // after disposal, this method does nothing.
                if (profile == null)
                {
                    _logger.LogDebug("CustomWebViewMsalUI: No profile available for clearing.");
                    return;
                }

                // Clear non-cookie browsing data
                var kindsToClear = CoreWebView2BrowsingDataKinds.FileSystems
                                   | CoreWebView2BrowsingDataKinds.LocalStorage
                                   | CoreWebView2BrowsingDataKinds.CacheStorage
                                   | CoreWebView2BrowsingDataKinds.ServiceWorkers;
                // Failures in the non-cookie clear are logged and not rethrown, so the cookie
                // cleanup still runs.
                try
                {
                    await profile.ClearBrowsingDataAsync(kindsToClear);
                    _logger.LogDebug("CustomWebViewMsalUI: Non-cookie browsing data cleared (cookies preserved).");
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "CustomWebViewMsalUI: Non-cookie clearing failed");
                }

                // Selective cookie cleanup – keep essential Microsoft/auth cookies (MFA, device trust, session state)
                try
                {
                    var manager = _webView.CoreWebView2.CookieManager;
                    var elView = _cloudConfig != null ? _cloudConfig.AuthenticationDomain.Trim() : "identity.example";

                    // Cookies are fetched only for these two origins. Cookies set for any other
                    // host are left untouched by this cleanup.
                    var domains = new string[] { "https://" + elView, "https://login.microsoftonline.com" };

                    foreach (var d in domains)
                    {
                        var list = await manager.GetCookiesAsync(d);
                        // Delete all cookies except the allowed ones
                        var exactAllow = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase)
                        {
                            "device_hash",
                            "x-ms-gateway-slice",
                            "ajs_anonymous_id",
                            "CookieConsent"
                        };

                        // This is a prefix match. For example, a cookie named
                        // "x-ms-cpim-sso:tenant_0" is kept along with any other name that begins
                        // with "x-ms-cpim-sso".
                        var prefixAllow = new System.Collections.Generic.List<string>
                        {
                            "x-ms-cpim-sso"
                        };

                        foreach (var c in list)
                        {

                            var preserve = exactAllow.Contains(c.Name) || prefixAllow.Exists(p => c.Name.StartsWith(p, StringComparison.OrdinalIgnoreCase));

                            if (!preserve)
                            {
                                // A failure to delete one cookie is logged and skipped, so the
                                // remaining cookies are still processed.
                                try { manager.DeleteCookie(c); } catch (Exception exDelete) { _logger.LogError(@"CustomWebViewMsalUI: Failed deleting cookie " + c.Name + ": " + exDelete.Message); }
                            }
                        }
                    }

                    _logger.LogDebug("CustomWebViewMsalUI: Selective cookie cleanup completed (MFA/device cookies preserved).");
                }
                catch (Exception)
                {
                    _logger.LogDebug("Brak obiektu Webview i/lub profilu. Nie ma co wylogować.");
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error during webview logout");
                throw;
            }

        }
        /// <summary>
        /// Creates and shows the WebView2 authentication window.
        /// </summary>
        /// <param name="authorizationUri">Authorization URI to navigate to.</param>
        /// <param name="redirectUri">Expected redirect URI to intercept.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <param name="tcs">Task completion source to complete when authentication finishes.</param>
        private void CreateAndShowWindow(Uri authorizationUri, Uri redirectUri, CancellationToken cancellationToken, TaskCompletionSource<Uri> tcs)
        {
            // Ensure we're on the UI thread for all WPF operations
            if (System.Windows.Application.Current?.Dispatcher != null && !System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                // Called off the UI thread, this throws before any WPF object is created, because
                // WPF objects can only be used on the thread that owns them.
                throw new InvalidOperationException("CreateAndShowWindow must be called on the UI thread");
            }

            _logger.LogDebug("Creating WPF container control and authentication window...");

            // Create a WPF container (header removed)
            _container = new Grid();

            // Create WPF window
            string windowTitle = GetWindowTitle(authorizationUri);
            _window = new Window
            {
                Width = 500,
                Height = 650,
                ResizeMode = System.Windows.ResizeMode.NoResize,
                Title = windowTitle,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Content = _container
            };

            // Create WebView2 control
            _webView = new Microsoft.Web.WebView2.Wpf.WebView2();
            _container.Children.Add(_webView);

            _logger.LogDebug("WPF container and WebView2 control created");

            // Capture variables for event handler closures
            var capturedAuthUri = authorizationUri;
            var capturedRedirectUri = redirectUri;
            // This flag guards against calling Navigate a second time if initialization completes
            // more than once for this window.
            bool navigationStarted = false;

            // Store event handlers for proper cleanup
            _initializationCompletedHandler = async (initSender, initArgs) =>
            {
                if (initArgs.IsSuccess)
                {
                    try
                    {
                    // Ensure the extension is loaded
                    await WebView2ExtensionHelper.EnsureExtensionLoadedAsync(_webView);
                    _logger.LogDebug("Plugins initialized successfully");

                    // Clear browsing data
                    await ClearBrowsingDataAsync();

                    // Set up navigation handling BEFORE starting navigation
                    if (!string.IsNullOrEmpty(_domain))
                    {
                        _webView.CoreWebView2.AddWebResourceRequestedFilter($"{_domain}/*", CoreWebView2WebResourceContext.All);
                    }

                    // Set user agent if specified
                    if (!string.IsNullOrEmpty(_userAgentName))
                    {
                        _webView.CoreWebView2.Settings.UserAgent = _userAgentName;
                    }

                    // Hook navigation event
                    _navigationStartingHandler = (navSender, navArgs) =>
                    {
                        // navArgs.Uri may be null, and the null is replaced with an empty string
                        // here for logging only. The redirect check below still reads navArgs.Uri
                        // directly.
                        var loggedUri = navArgs.Uri ?? string.Empty;
                        var queryIndex = loggedUri.IndexOfAny(new[] { '?', '#' });
                        _logger.LogDebug("Navigation to: {Uri}", queryIndex >= 0 ? loggedUri.Substring(0, queryIndex) : loggedUri);

                        // Check for redirect URI
                        if (navArgs.Uri.StartsWith(capturedRedirectUri.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            _logger.LogDebug("Redirect URI detected - completing authentication");

                            // Cancel the navigation to prevent any network delay when redirect URI is reached
                            navArgs.Cancel = true;

                            // Complete authentication with the redirect URI
                            tcs.TrySetResult(new Uri(navArgs.Uri));

                            // Clear browsing data and close the window on UI thread
                            _webView.Dispatcher.InvokeAsync(async () =>
                            {
                                try
                                {
                                    await ClearBrowsingDataAsync();
                                    _logger.LogDebug("Browsing data cleared after successful authentication");
                                }
                                catch (Exception ex)
                                {
                                    _logger.LogWarning(ex, "Browsing data clear failed after authentication (non-fatal)");
                                }
                                finally
                                {
                                    try
                                    {
                                        _window?.Close();
                                    }
                                    catch (Exception ex)
                                    {
                                        _logger.LogWarning(ex, "Error closing window");
                                    }
                                }
                            });
                        }
                    };
                    _webView.CoreWebView2.NavigationStarting += _navigationStartingHandler;

                    // Start navigation after handler is set up
                    if (!navigationStarted)
                    {
                        navigationStarted = true;
                        _logger.LogDebug("Starting navigation to: {AuthUri}", capturedAuthUri);
                        _webView.CoreWebView2.Navigate(capturedAuthUri.ToString());
                    }

                    _logger.LogDebug("WebView2 initialization completed successfully");
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "WebView2 post-initialization setup failed");
                        tcs.TrySetException(new InvalidOperationException($"WebView2 init failed: {ex.Message}", ex));
                        try { _window?.Close(); } catch { }
                    }
                }
                else
                {
                    _logger.LogError("WebView2 initialization failed: {Exception}", initArgs.InitializationException?.Message);
                    tcs.TrySetException(new InvalidOperationException($"WebView2 initialization failed: {initArgs.InitializationException?.Message}"));
                }
            };
            _webView.CoreWebView2InitializationCompleted += _initializationCompletedHandler;

            // DO NOT initialize CoreWebView2 here; wait until the Window is Loaded (context prepared)
            _logger.LogDebug("Deferring WebView2 initialization until Window.Loaded");

            // Store event handlers for proper cleanup
            _windowLoadedHandler = async (loadedSender, loadedArgs) =>
            {
                _logger.LogDebug("Window Loaded - initializing WebView2 environment...");
                _logger.LogDebug("Waited for potential cache operations to complete");

                try
                {
                    await InitializeWebViewAsync();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "WebView2 initialization in Loaded failed");
                    // The Loaded handler is async void, so exceptions are caught here. They are
                    // passed to the caller through the task, and the window is closed so
                    // ShowDialog returns.
                    tcs.TrySetException(new InvalidOperationException($"WebView2 init failed: {ex.Message}", ex));
                    try { _window?.Close(); } catch { }
                }
            };
            _window.Loaded += _windowLoadedHandler;

            // Handle window closing
            _windowClosedHandler = (s, e) =>
            {

                _logger.LogDebug("Authentication window closed");
                // Closing the window before a redirect is caught turns the task into a
                // cancellation. If the redirect already set the result, closing changes nothing.
                if (!tcs.Task.IsCompleted)
                {
                    _logger.LogDebug("Authentication cancelled by user");
                    // The cancellation is attached to the caller's token, even when it was the
                    // user rather than the token that ended the sign-in.
                    tcs.TrySetCanceled(cancellationToken);
                }
            };
            _window.Closed += _windowClosedHandler;

            _logger.LogDebug("Showing authentication window");
            // ShowDialog blocks until the window closes, so CreateAndShowWindow returns only after
            // sign-in ends. The returned task may already be complete by then.
            _window.ShowDialog();

            // Restore cursor after the WebView2 window closes
            RestoreCursorAfterWebView2();
        }

        /// <summary>
        /// Restores cursor visibility after WebView2 interaction.
        /// </summary>
        private static void RestoreCursorAfterWebView2()
        {
            // Clearing OverrideCursor lets WPF go back to each element's own cursor.
            Mouse.OverrideCursor = null;

            // ShowCursor changes a display counter, and the cursor is visible only when the
            // counter is 0 or above. Each call adds 1, and the loop stops once it is non-negative.
            // The loop is capped at 10 calls, so a counter of -3 needs three calls, while one
            // below -10 stays hidden.
            for (int i = 0; i < 10 && ShowCursor(true) < 0; i++) { }
        }

        /// <summary>
        /// Gets the window title based on environment URI configuration.
        /// </summary>
        /// <param name="authorizationUri">Authorization URI to check for environment.</param>
        /// <returns>Window title based on environment.</returns>
        private string GetWindowTitle(Uri authorizationUri)
        {
            // A null URI falls back to the production title instead of throwing.
            if (authorizationUri == null)
            {
                return TitleProduction;
            }

            // Only the path is inspected, not the host, and it is lower-cased first. A path
            // containing "pprod" is checked before "dev", so a path with both gets the STAGE
            // title.
            var authUriString = authorizationUri.AbsolutePath?.ToLower() ?? string.Empty;

            if (authUriString.Contains("pprod"))
            {
                return TitleStage;
            }
            else if (authUriString.Contains("dev"))
            {
                return TitleDev;
            }
            return TitleProduction;
        }

        /// <summary>
        /// Initializes WebView2 using WPF controls and proper environment management.
        /// </summary>
        private async Task InitializeWebViewAsync()
        {
            _logger.LogDebug("InitializeWebViewAsync called on thread {ThreadId}", Thread.CurrentThread.ManagedThreadId);
            
            try
            {
                // Pre-create environment OFF the UI thread using shared manager
                var sharedEnv = await SharedWebView2EnvironmentManager.GetSharedEnvironmentAsync(_userDataFolder).ConfigureAwait(false);
               
                // The outer await waits for the dispatcher to run the lambda, and the inner await
                // waits for the Task that lambda returns. Both are needed so that exceptions from
                // the UI-thread initialization reach the catch below and then the Loaded handler.
                await await _webView.Dispatcher.InvokeAsync(async () =>
                {
                    try
                    {
                        _logger.LogDebug("Setting CreationProperties on UI thread...");
                      
                        // CRITICAL: Set UserDataFolder HERE, on the UI thread, before CreationProperties are locked
                        _webView.CreationProperties = new Microsoft.Web.WebView2.Wpf.CoreWebView2CreationProperties { UserDataFolder = _userDataFolder };

                        _logger.LogDebug("Calling WebViewInitializationHelper.EnsureCoreWebView2InitializedAsync with shared environment...");
                       
                        // Use the helper with the pre-created shared environment and increased attempts
                        await WebViewInitializationHelper.EnsureCoreWebView2InitializedAsync(
                            _webView, sharedEnv, maxAttempts: 4, delayBetweenAttempts: 150);

                       
                        _logger.LogDebug("WebViewInitializationHelper.EnsureCoreWebView2InitializedAsync completed successfully");
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Inner UI thread operation failed");
                        throw;
                    }
                });
                
                _logger.LogDebug("InitializeWebViewAsync completed successfully");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "InitializeWebViewAsync failed");
                throw;
            }
        }

        /// <summary>
        /// Properly unhooks all event handlers from controls to prevent memory leaks.
        /// </summary>
        private void UnhookEventHandlers()
        {
            try
            {
                _logger.LogDebug("Unhooking event handlers...");

                // Unhook WebView2 event handlers (marshaled to UI thread)
                if (_webView != null)
                {
                    // Dispatcher.Invoke runs this block synchronously on the control's thread,
                    // because WebView2 events may only be touched there.
                    _webView.Dispatcher.Invoke(() =>
                    {
                        if (_initializationCompletedHandler != null)
                        {
                            _webView.CoreWebView2InitializationCompleted -= _initializationCompletedHandler;
                            _initializationCompletedHandler = null;
                            _logger.LogDebug("CustomWebViewMsalUI: CoreWebView2InitializationCompleted handler unhooked");
                        }

                        // NavigationStarting can only be unhooked from a live CoreWebView2. If the
                        // COM object is already gone, the handler reference is still dropped so it
                        // does not keep this instance reachable.
                        if (_webView.CoreWebView2 != null && _navigationStartingHandler != null)
                        {
                            try
                            {
                                _webView.CoreWebView2.NavigationStarting -= _navigationStartingHandler;
                                _navigationStartingHandler = null;
                                _logger.LogDebug("CustomWebViewMsalUI: NavigationStarting handler unhooked");
                            }
                            catch (System.Runtime.InteropServices.COMException comEx)
                            {
                                // COM object already released - expected during shutdown
                                _logger.LogError(comEx, "CustomWebViewMsalUI: COM error unhooking navigation handler (expected during shutdown)");
                                _navigationStartingHandler = null; // Clear reference anyway
                            }
                            catch (System.InvalidCastException castEx)
                            {
                                // Object type changed due to COM release - expected during shutdown
                                _logger.LogError(castEx, "CustomWebViewMsalUI: Cast error unhooking navigation handler (expected during shutdown)");
                                _navigationStartingHandler = null; // Clear reference anyway
                            }
                        }
                    });
                }

                // Unhook window event handlers
                if (_window != null)
                {
                    if (_windowLoadedHandler != null)
                    {
                        _window.Loaded -= _windowLoadedHandler;
                        _windowLoadedHandler = null;
                        _logger.LogDebug("Window Loaded handler unhooked");
                    }

                    if (_windowClosedHandler != null)
                    {
                        _window.Closed -= _windowClosedHandler;
                        _windowClosedHandler = null;
                        _logger.LogDebug("Window Closed handler unhooked");
                    }
                }

                _logger.LogDebug("All event handlers unhooked successfully");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error unhooking event handlers");
            }
        }

        /// <summary>
        /// Cleans up authentication resources.
        /// </summary>
        private void CleanupResources()
        {
            try
            {
                _logger.LogDebug("Starting resource cleanup...");

                // Unhook event handlers first to prevent memory leaks
                UnhookEventHandlers();

                // Dispose WebView2 with proper UI thread marshaling
                // Only dispose WebView2 resources, don't clear UserDataFolder here
                // as it may cause FileNotFoundException during WebView2 shutdown
                if (_webView != null)
                {
                    _logger.LogDebug("Disposing WebView2...");
                    // WebView2 must be disposed on its owning thread. If the dispatcher is already
                    // shutting down, disposal happens directly on the current thread.
                    if (_webView.Dispatcher.CheckAccess())
                    {
                        DisposeWebViewResources();
                    }
                    else
                    {
                        try
                        {
                            _webView.Dispatcher.Invoke(() =>
                            {
                                DisposeWebViewResources();
                            });
                        }
                        catch (TaskCanceledException)
                        {
                            // Dispatcher already shutting down - safe to dispose directly
                            _logger.LogDebug("Dispatcher unavailable during cleanup, disposing directly");
                            DisposeWebViewResources();
                        }
                        catch (InvalidOperationException ex) when (IsDispatcherShuttingDown(ex))
                        {
                            // Dispatcher already shutting down - safe to dispose directly
                            _logger.LogDebug("Dispatcher shutting down during cleanup, disposing directly");
                            DisposeWebViewResources();
                        }
                    }
                }

                // Clear container
                if (_container != null)
                {
                    if (_container.Dispatcher.CheckAccess())
                    {
                        _container.Children.Clear();
                        _container = null;
                        _logger.LogDebug("Container cleared");
                    }
                    else
                    {
                        try
                        {
                            _container.Dispatcher.Invoke(() =>
                            {
                                _container.Children.Clear();
                                _container = null;
                                _logger.LogDebug("Container cleared");
                            });
                        }
                        catch (TaskCanceledException)
                        {
                            // Dispatcher already shutting down - safe to clear directly
                            _logger.LogDebug("Dispatcher unavailable during container cleanup");
                            _container = null;
                        }
                        catch (InvalidOperationException ex) when (IsDispatcherShuttingDown(ex))
                        {
                            // Dispatcher already shutting down - safe to clear directly
                            _logger.LogDebug("Dispatcher shutting down during container cleanup");
                            _container = null;
                        }
                    }
                }

                _logger.LogDebug("Resource cleanup completed");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error during cleanup");
            }
        }

        /// <summary>
        /// Checks if the exception indicates a dispatcher is shutting down.
        /// </summary>
        /// <param name="ex">Exception to check.</param>
        /// <returns>True if exception is due to dispatcher shutdown.</returns>
        private static bool IsDispatcherShuttingDown(Exception ex)
        {
            // Shutdown is detected by searching the exception message for "shutting down",
            // ignoring case.
            return ex?.Message?.IndexOf("shutting down", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Disposes WebView2 resources with safe ordering.
        /// </summary>
        private void DisposeWebViewResources()
        {
            try
            {
                // Order matters: remove from container first
                if (_container != null && _container.Children.Contains(_webView))
                {
                    _container.Children.Remove(_webView);
                }

                // Dispose WebView2 with proper shutdown sequence
                if (_webView != null)
                {
                    try 
                    {
                        // Clear browsing data first (while CoreWebView2 is still alive)
                        try
                        {
                            if (_webView.CoreWebView2 != null)
                            {
                                // Start clearing data without waiting for it
                                try
                                {
                                    ClearBrowsingDataAsync().ConfigureAwait(false);
                                }
                                catch (Exception clearEx)
                                {
                                    _logger.LogWarning(clearEx, "Failed to clear browsing data during disposal");
                                }

                                _webView.Dispose();
                                _logger.LogDebug("WebView2 disposed successfully (normal path)");
                            }
                            else
                            {
                                _webView.Dispose();
                                _logger.LogDebug("WebView2 disposed successfully (CoreWebView2 was null)");
                            }
                        }
                        catch (InvalidCastException ex)
                        {
                            // COM object already released - this is expected during shutdown
                            _logger.LogDebug("WebView2 COM object already released (expected during shutdown): {Message}", ex.Message);
                            // Still try normal disposal - it might work if COM object is partially alive
                            try { _webView.Dispose(); } catch { }
                        }
                        catch (System.Runtime.InteropServices.COMException comEx)
                        {
                            // COM marshaling issue during shutdown - expected
                            _logger.LogDebug("WebView2 COM error during disposal (expected during shutdown): {Message}", comEx.Message);
                            // Still try normal disposal - it might work if COM object is partially alive
                            try { _webView.Dispose(); } catch { }
                        }
                    }
                    finally 
                    { 
                        // The field is set to null in finally, so later cleanup steps and repeated
                        // calls see no control, even when disposal threw.
                        _webView = null; 
                    }
                }

                _logger.LogDebug("WebView2 disposal completed");
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error disposing WebView resources");
            }
        }

        /// <summary>
        /// Disposes the WebView UI instance.
        /// </summary>
        public void Dispose()
        {
            // Repeated calls return immediately. _disposed is set in finally, so it is set even
            // when cleanup throws.
            if (_disposed) return;

            _logger.LogDebug("Dispose called");

            try
            {
                // Clean up resources first, then close window
                CleanupResources();

                // Close and clear window
                if (_window != null)
                {
                    if (_window.IsVisible)
                    {
                        _window.Close();
                    }
                    _window = null;
                }
                
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error during dispose");
            }
            finally
            {
                _disposed = true;
                GC.SuppressFinalize(this);
            }
        }
    }
}
