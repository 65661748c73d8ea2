/*
 * Hosts a WebView2 browser control obtained from an authenticated web view factory, and configures
 * it once its core finishes initializing. At that point it appends a product suffix to the user
 * agent, injects extra request headers for the configured domain, writes localStorage entries
 * after each DOM load and forwards web messages to a caller's action. Callers must set Endpoint
 * and register the message action, headers and localStorage items before the returned control is
 * loaded, because the initialization handler decides then which hooks to install. Initialization
 * and navigation start from the control's first Loaded event, not from GetWebControlAsync itself.
 * CloseControl disposes the control.
 */
using Microsoft.Web.WebView2.Core;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Presentation.Controls;
using Lorvomex.PL.Common.eArchive.API.Extensions;
using Lorvomex.PL.Common.eArchive.API.Interfaces;
using Microsoft.Practices.Prism.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Web.WebView2.Wpf;
using System.Windows.Controls;
using Lorvomex.PL.Common.eArchive.DTO;
using PrilaDex.Common.Application.Extensions;
using Newtonsoft.Json;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
    public class DrasaBexUI : IDrasaBexUI
    {
        #region Fields
        private readonly IAuthenticatedWebViewFactory _authenticatedWebViewFactory;
        private readonly ILoggerFacade _logger;
        private readonly string _userAgentName;
        private readonly string _domain;
        private readonly Dictionary<string, string> _additionalHeaders;
        private readonly Dictionary<string, string> _localStorageItems;
        /// <summary>
        /// This prefix is put in front of the user agent suffix when the joined product name does
        /// not already start with it.
        /// </summary>
        private const string moduleBrowserOptionsUA = "Lorvomex";
        
        private WebView2 _webView;
        private AuthenticatedWebView _webViewControl;
        /// <summary>
        /// It holds at most one handler, and that handler is attached to the core only if it was
        /// set before initialization completed.
        /// </summary>
        private event EventHandler<CoreWebView2WebMessageReceivedEventArgs> MessageReceived;
        
        #endregion

        #region Constructor

        public DrasaBexUI(
            IClientConfig clientConfig,
            IAuthSessionManager authService,
            IAuthenticatedWebViewFactory authenticatedWebViewFactory,
            ILoggerFacade logger)
        {
            _authenticatedWebViewFactory = authenticatedWebViewFactory;
            _logger = logger;
            _additionalHeaders = new Dictionary<string, string>();
            _localStorageItems = new Dictionary<string, string>();

            _domain = clientConfig.eArchiveDomain;
            // The product name and module code are joined, then the listed lowercase Polish
            // letters are replaced with plain ones; for example, "Abc łąka" with module "K1"
            // becomes "Abc laka K1", and then "Lorvomex Abc laka K1" after the prefix check.
            _userAgentName = $"{clientConfig.ProductNameWithLine} {clientConfig.ModuleCode}";
            _userAgentName = _userAgentName.Replace("ę", "e").Replace("ś", "s").Replace("ć", "c").Replace("ą", "a").Replace("ł", "l");
            if (!_userAgentName.StartsWith(moduleBrowserOptionsUA))
            {
                _userAgentName = $"{moduleBrowserOptionsUA} {_userAgentName}";
            }
        }

        #endregion

        #region Properties

        public string Endpoint { get; set; }

        private string CacheFolder => _authenticatedWebViewFactory.CacheFolder;
        #endregion


        /// <summary>
        /// Returns the control before it is initialized, and throws InvalidOperationException if
        /// the factory yields anything other than an AuthenticatedWebView. The control fields are
        /// overwritten on each call, so the hooks below act on the most recently created control.
        /// </summary>
        public async Task<AuthenticatedWebView> GetWebControlAsync()
        {
            _logger.LogDebug("Creating WebView2 from factory with shared master cache...");
            
            var webView = await _authenticatedWebViewFactory.CreateWebViewAsync();
            
            if (!(webView is AuthenticatedWebView authenticatedWebViewControl))
            {
                throw new InvalidOperationException("Factory must return AuthenticatedWebView instance");
            }
            
            _webViewControl = authenticatedWebViewControl;
            _webView = authenticatedWebViewControl.WebViewControl;
            

            // Loaded can fire again when the control re-enters the visual tree; this flag limits
            // initialization and navigation to the first time.
            var loadedHandled = false;
            authenticatedWebViewControl.Loaded += async (sender, e) => 
            {
                if (loadedHandled)
                {
                    return;
                }
                loadedHandled = true;
                try
                {
                    // The handler is subscribed before InitializeAsync so that the completion
                    // event raised during initialization is not missed.
                    _webView.CoreWebView2InitializationCompleted += WebControl_CoreWebView2InitializationCompleted;
                    _logger.LogDebug("AuthenticatedWebView loaded, starting initialization...");
                    await authenticatedWebViewControl.InitializeAsync(CacheFolder);
                    _logger.LogDebug("WebView initialization completed after control loaded");
                    
                    // Endpoint is read at load time, so it must be set before the control is
                    // shown.
                    await authenticatedWebViewControl.NavigateAsync(Endpoint);
                    _logger.LogDebug($"WebView navigated to endpoint: {Endpoint}");
                }
                catch (Exception ex)
                {
                    // Failures are only logged here; the caller receives no signal that the view
                    // did not initialize.
                    _logger.LogError($"WebView initialization failed after control loaded: {ex.Message}");
                }
            };
            
            return _webViewControl;
        }

        /// <summary>
        /// Replaces any earlier handler. A message posted as a string is passed on as a string;
        /// TryGetWebMessageAsString throws for other messages, and the fallback then passes their
        /// JSON text instead.
        /// </summary>
        public void SetMessageReceivedAction(Action<string> action)
        {
            MessageReceived = (s, e) =>
            {
                try
                {
                    action(e.TryGetWebMessageAsString());
                }
                catch (Exception)
                {
                    action(e.WebMessageAsJson.ToString());
                }
            };
        }

        public void AddAdditionalHeaders(string name, string value)
        {
            // Empty names are rejected and null values are stored as empty strings; a repeated
            // name overwrites the earlier value.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Header name cannot be null or empty", nameof(name));
            }
            
            if (value == null)
            {
                value = string.Empty;
            }
            
            _additionalHeaders[name] = value;
            _logger.LogDebug($"Added/Updated header: {name}");
        }

        public void AddLocalStorageItem(string key, string value)
        {
            // The same rules as for headers apply: empty keys are rejected, null values become
            // empty strings, and a later value replaces an earlier one for the same key.
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentException("LocalStorage key cannot be null or empty", nameof(key));
            }
            
            if (value == null)
            {
                value = string.Empty;
            }
            
            _localStorageItems[key] = value;
            _logger.LogDebug($"Added/Updated localStorage item: {key}");
        }


        private void WebControl_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            // Each hook is installed only if its data exists at this moment; for instance, headers
            // added after initialization are sent only if at least one header was present here,
            // since otherwise the request filter is never registered.
            if (e.IsSuccess)
            {
                var browserOption = _webView.CoreWebView2.Settings;
                // The suffix is appended rather than replacing the value, so the browser's default
                // user agent stays in front of it.
                browserOption.UserAgent = browserOption.UserAgent + " " + _userAgentName;

                if (MessageReceived != null)
                {
                    // The subscription is queued on the current thread's dispatcher at Send
                    // priority rather than added directly.
                    Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => _webView.CoreWebView2.WebMessageReceived += MessageReceived), DispatcherPriority.Send);
                }
                if (_additionalHeaders.Count > 0)
                {
                    // The filter makes WebResourceRequested fire for every resource type under the
                    // configured domain; requests to other hosts get no extra headers.
                    _webView.CoreWebView2.AddWebResourceRequestedFilter($"{_domain}/*", CoreWebView2WebResourceContext.All);
                    _webView.CoreWebView2.WebResourceRequested += AddRequestHeaders;
                }
                if (_localStorageItems.Count > 0)
                {
                    _webView.CoreWebView2.DOMContentLoaded += SetLocalStorageItemsAsync;
                }
            }
            else
            {
                _logger.LogError($"WebView2 initialization failed: {e.InitializationException?.Message}");
            }
        }

        private void AddRequestHeaders(object sender, CoreWebView2WebResourceRequestedEventArgs e)
        {
            // Headers are read from the dictionary on every request, so later updates are used; a
            // header that cannot be set is logged and the rest are still applied.
            foreach (var header in _additionalHeaders)
            {
                try
                {
                    e.Request.Headers.SetHeader(header.Key, header.Value);
                }
                catch (Exception ex)
                {
                    _logger.LogError($"Failed to set header '{header.Key}': {ex.Message}");
                }
            }
        }

        /// <summary>
        /// This runs on every DOMContentLoaded, so the items are written again after each
        /// navigation.
        /// </summary>
        private void SetLocalStorageItemsAsync(object sender, CoreWebView2DOMContentLoadedEventArgs e)
        {
            if (_localStorageItems.Count == 0)
                return;

            try
            {
                _logger.LogDebug($"Injecting {_localStorageItems.Count} localStorage items after successful navigation");

                foreach (var item in _localStorageItems)
                {
                    try
                    {
                        // Serializing to JSON turns each key and value into a quoted, escaped
                        // JavaScript string literal, so quotes or backslashes in them cannot break
                        // the script.
                        var escapedKey = JsonConvert.SerializeObject(item.Key);
                        var escapedValue = JsonConvert.SerializeObject(item.Value);
                        
                        var script = $"localStorage.setItem({escapedKey}, {escapedValue});";
                        // The call is not awaited, so the log lines that follow mean the scripts
                        // were dispatched, not that they finished.
                        _webView.CoreWebView2.ExecuteScriptAsync(script);
                        _logger.LogDebug($"Set localStorage item: {item.Key}");
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError($"Failed to set localStorage item '{item.Key}': {ex.Message}");
                    }
                }
                _logger.LogDebug($"localStorage items injection completed");
            }
            catch (Exception ex)
            {
                _logger.LogError($"Error injecting localStorage items: {ex.Message}");
            }
        }

        public void CloseControl()
        {
            // Only the last control created is disposed; a call before GetWebControlAsync does
            // nothing.
            _webViewControl?.Dispose();
        }
    }
}
