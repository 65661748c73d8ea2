using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Presentation.Controls;
using Microsoft.Extensions.Logging;

namespace Lorvomex.Authorization.Presentation.Services
{
    /// <summary>
    /// Creates the AuthenticatedWebView controls of the program. All of them share one cache
    /// folder, so the sign-in cookies of one view are seen by the others, and the factory keeps
    /// track of the open ones so that sign-out can clear and close them all.
    /// </summary>
    public class AuthenticatedWebViewFactory : IAuthenticatedWebViewFactory
    {
        private readonly ILoggerFactory _loggerFactory;
        private readonly ILogger<AuthenticatedWebViewFactory> _logger;
        private readonly List<AuthenticatedWebView> _activeWebViews = new List<AuthenticatedWebView>();
        private readonly object _lock = new object();
        private CancellationTokenSource? _cacheRefresh;
        private bool _signedOut;
        private bool _disposed;

        public AuthenticatedWebViewFactory(ILoggerFactory loggerFactory)
        {
            _loggerFactory = loggerFactory ?? throw new ArgumentNullException(nameof(loggerFactory));
            _logger = loggerFactory.CreateLogger<AuthenticatedWebViewFactory>();
            CacheFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "Lorvomex",
                "WebView2Cache");
        }

        public string CacheFolder { get; }

        public int ActiveWebViewCount
        {
            get
            {
                lock (_lock)
                {
                    return _activeWebViews.Count;
                }
            }
        }

        /// <summary>
        /// Creates the control on the UI thread and runs <paramref name="customInitializer"/> there.
        /// The control is not initialized yet: its owner calls InitializeAsync(CacheFolder) once it
        /// is loaded.
        /// </summary>
        public async Task<IWebView> CreateWebViewAsync(Action<IWebView>? customInitializer = null)
        {
            if (_disposed) throw new ObjectDisposedException(nameof(AuthenticatedWebViewFactory));

            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                return await dispatcher.InvokeAsync(() => CreateWebView(customInitializer));
            }
            return CreateWebView(customInitializer);
        }

        private AuthenticatedWebView CreateWebView(Action<IWebView>? customInitializer)
        {
            var webView = new AuthenticatedWebView(_loggerFactory);
            // A view that disposes itself (for example when it is unloaded) leaves the list.
            webView.Disposing += OnWebViewDisposing;
            lock (_lock)
            {
                _activeWebViews.Add(webView);
            }

            customInitializer?.Invoke(webView);
            _logger.LogDebug("AuthenticatedWebView created; active views: {Count}", ActiveWebViewCount);
            return webView;
        }

        private void OnWebViewDisposing(object? sender, EventArgs e)
        {
            if (sender is AuthenticatedWebView webView)
            {
                webView.Disposing -= OnWebViewDisposing;
                lock (_lock)
                {
                    _activeWebViews.Remove(webView);
                }
            }
        }

        /// <summary>
        /// Disposes every open view on its own thread.
        /// </summary>
        public async Task CloseAllWebViewsAsync()
        {
            foreach (var webView in TakeSnapshot())
            {
                try
                {
                    if (webView.Dispatcher.CheckAccess())
                    {
                        webView.Dispose();
                    }
                    else
                    {
                        await webView.Dispatcher.InvokeAsync(() => webView.Dispose());
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, "Closing a web view failed");
                }
            }

            lock (_lock)
            {
                _activeWebViews.Clear();
            }
        }

        /// <summary>
        /// Clears cookies and storage of every open view, so that none of them stays signed in, and
        /// marks the factory as signed out until the next login.
        /// </summary>
        public async Task LogoutFromAllWebViewsAsync()
        {
            _signedOut = true;
            foreach (var webView in TakeSnapshot())
            {
                try
                {
                    await webView.ClearBrowsingDataAsync();
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, "Clearing a web view on logout failed");
                }
            }
        }

        /// <summary>
        /// Called after a successful login: the factory is signed in again, so the cache refresh
        /// may run.
        /// </summary>
        public void UnDisposeOnLogin()
        {
            _signedOut = false;
        }

        /// <summary>
        /// Prepares the shared WebView2 environment of CacheFolder in the background, so that the
        /// next view opens without waiting for the browser process. Does nothing while signed out
        /// or when a refresh is already running.
        /// </summary>
        public Task StartCacheRefreshAsync()
        {
            if (_disposed || _signedOut)
            {
                return Task.CompletedTask;
            }

            CancellationTokenSource refresh;
            lock (_lock)
            {
                if (_cacheRefresh != null)
                {
                    return Task.CompletedTask;
                }
                refresh = _cacheRefresh = new CancellationTokenSource();
            }

            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            if (dispatcher == null)
            {
                return Task.CompletedTask;
            }

            // The environment is created on the UI thread, like the controls that will use it.
            _ = dispatcher.InvokeAsync(async () =>
            {
                if (refresh.IsCancellationRequested) return;
                try
                {
                    await SharedWebView2EnvironmentManager.GetSharedEnvironmentAsync(CacheFolder);
                    _logger.LogDebug("Shared WebView2 environment ready for {CacheFolder}", CacheFolder);
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, "Preparing the shared WebView2 environment failed");
                }
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stops a pending cache refresh; StartCacheRefreshAsync starts a new one.
        /// </summary>
        public void StopCacheRefresh()
        {
            lock (_lock)
            {
                _cacheRefresh?.Cancel();
                _cacheRefresh?.Dispose();
                _cacheRefresh = null;
            }
        }

        private AuthenticatedWebView[] TakeSnapshot()
        {
            lock (_lock)
            {
                return _activeWebViews.ToArray();
            }
        }

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;

            StopCacheRefresh();
            foreach (var webView in TakeSnapshot())
            {
                try
                {
                    if (webView.Dispatcher.CheckAccess())
                        webView.Dispose();
                    else
                        webView.Dispatcher.Invoke(() => webView.Dispose());
                }
                catch (Exception)
                {
                }
            }

            lock (_lock)
            {
                _activeWebViews.Clear();
            }
        }
    }
}
