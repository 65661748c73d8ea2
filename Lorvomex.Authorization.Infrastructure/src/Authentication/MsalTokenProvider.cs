/*
 * Obtains access tokens from a B2C authority through MSAL. Tokens come silently from a cached
 * account or, in head mode, through an interactive prompt, and embedded web views and a persisted
 * token store are kept in step with sign-in and sign-out. Every token request goes through
 * LoginAsync, which picks the headless or head path from the current mode. Each path ensures the
 * lazily built MSAL app exists, runs an optional OPA check on the first scope, tries silent
 * acquisition and, in head mode only, falls back to an interactive flow. MSAL cache notifications
 * are bridged to the injected ITokenCache and to optional caller-supplied handlers. Sign-out
 * disables that bridge, removes the accounts, clears stored data and drops the app so the next
 * call rebuilds it.
 */
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Broker;
using Microsoft.Identity.Client.Extensibility;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Application.Interfaces.TokenCache;
using Lorvomex.Authorization.Infrastructure.Extensions;
using Lorvomex.Authorization.Application.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using AuthenticationResult = Microsoft.Identity.Client.AuthenticationResult;
using ITokenCache = Lorvomex.Authorization.Application.Interfaces.ITokenCache;

namespace Lorvomex.Authorization.Infrastructure.Authentication
{
    public class MsalTokenProvider : ITokenProvider, IDisposable
    {
        private readonly IAzureB2CConfiguration _configuration;
        private readonly ITokenCache _tokenCache;
        private readonly Func<IntPtr> _mainWindowPtr;
        /// <summary>
        /// Serializes GetTokenAsync callers so only one token acquisition started through that
        /// method runs at a time.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        private readonly IAuthenticatedWebViewFactory _webViewFactory;
        private readonly ICustomWebUIFactory _customWebUIFactory;
        private readonly IIntegrityKeyService _integrityKeyService;
        private List<string> _apiScopes;
        /// <summary>
        /// Built on first use by GetPublicApp and set back to null by SignOutAsync, so every
        /// post-logout call rebuilds a fresh MSAL instance and rewires the cache callbacks.
        /// </summary>
        private IPublicClientApplication _app;
        private AuthMode _mode;
        /// <summary>
        /// Set by SignOutAsync and cleared only after a successful interactive acquisition. While
        /// true, cached-account lookups return null and headless logins return null.
        /// </summary>
        private bool _isPostLogout;
        private ICustomWebUiDisposable _authWebUi;
        private IOpaService _opaService;
        private bool _hasInteractiveLoginCompleted;
        /// <summary>
        /// Guards the handler delegates and the wired/disabled flags, which are read from MSAL
        /// cache callbacks that may run on other threads.
        /// </summary>
        private readonly object _tokenCacheLock = new object();
        private readonly SemaphoreSlim _interactiveSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Holds the interactive task started under _interactiveSemaphore, and is cleared again
        /// before that semaphore is released.
        /// </summary>
        private Task<AuthenticationResult> _interactiveInFlight;
        /// <summary>
        /// Volatile because OnAfterTokenCacheAccessAsync reads it from MSAL callbacks while
        /// SignOutAsync sets and resets it.
        /// </summary>
        private volatile bool _isLoggingOut;

        private Func<TokenCacheAccessArgs, Task> _beforeAccessHandler;
        private Func<TokenCacheAccessArgs, Task> _afterAccessHandler;
        /// <summary>
        /// _tokenCacheWired and _tokenCacheHandlersDisabled toggle against each other. Wiring sets
        /// the first and clears the second, and disabling does the reverse, so each operation runs
        /// at most once per MSAL app.
        /// </summary>
        private bool _tokenCacheWired;
        private bool _tokenCacheHandlersDisabled;
        private bool _disposedValue;

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Returns a fresh array each call, so callers cannot alter the stored scope list.
        /// </summary>
        public string[] ApiScopes => _apiScopes.ToArray();

        public MsalTokenProvider(
            IAzureB2CConfiguration configuration,
            ITokenCache tokenCache,
            Func<IntPtr> mainWindowPtr = null,
            IAuthenticatedWebViewFactory webViewFactory = null,
            ICustomWebUIFactory customWebUIFactory = null,
            IOpaService opaService = null,
            AuthMode mode = AuthMode.Head,
            IIntegrityKeyService integrityKeyService = null)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _tokenCache = tokenCache ?? throw new ArgumentNullException(nameof(tokenCache));
            // When no window supplier is given, MSAL is parented to whichever window is in the
            // foreground at the moment it asks.
            _mainWindowPtr = mainWindowPtr ?? GetDefaultWindowHandle;
            _webViewFactory = webViewFactory;
            _customWebUIFactory = customWebUIFactory;
            _opaService = opaService;
            _integrityKeyService = integrityKeyService;
            _mode = mode;
            // Copies the configured default scopes into a new list, and an empty list if none are
            // configured. These are used when GetTokenAsync receives null scopes.
            _apiScopes = _configuration.DefaultScopes?.ToList() ?? new List<string>();
            // This assignment is process-wide, so it also restricts every other
            // ServicePointManager-based connection in the process to TLS 1.2.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // Only the first instance in the process subscribes to ProcessExit, because the flag
            // it checks is static.
            RegisterShutdownHandler();
        }

        public void SetAuthMode(AuthMode mode)
        {
            // Takes effect on the next LoginAsync call, which reads the mode each time.
            _mode = mode;
        }

        public void SetOpaService(IOpaService opaService)
        {
            _opaService = opaService;
        }

        /// <summary>
        /// Null scopes fall back to the configured defaults. For example, a null argument with
        /// DefaultScopes of two entries requests those two. The result is null when no token was
        /// obtained.
        /// </summary>
        public async Task<string> GetTokenAsync(IEnumerable<string> scopes)
        {
            var scopeArray = scopes?.ToArray() ?? _apiScopes.ToArray();
            await _semaphore.WaitAsync();
            try
            {
                return (await LoginAsync(scopeArray))?.AccessToken;
            }
            finally
            {
                // The semaphore may have been disposed by Dispose while this call was awaiting, so
                // the release failure is swallowed.
                try { _semaphore.Release(); } catch (ObjectDisposedException) { }
            }
        }

        /// <summary>
        /// Unlike GetTokenAsync this does not take _semaphore, so it can run alongside a
        /// GetTokenAsync call.
        /// </summary>
        public async Task<string> GetAccessTokenForScopesAsync(string[] scopes)
        {
            return (await LoginAsync(scopes))?.AccessToken;
        }

        public async Task<bool> IsUserSignedInAsync()
        {
            // After sign-out this answers false without touching MSAL, even before the app has
            // been rebuilt.
            if (_isPostLogout) return false;
            var account = await GetCachedAccountAsync();
            return account != null;
        }

        public async Task<string> GetCurrentAccoutNameAsync()
        {
            // Reads the first account's first tenant profile and returns its mainEmail claim. The
            // result is null if there is no account, no profile, no principal or no such claim.
            var app = GetPublicApp();
            var account = (await app.GetAccountsAsync()).FirstOrDefault();
            return account?.GetTenantProfiles()
                           ?.FirstOrDefault()?.ClaimsPrincipal?.Claims
                           ?.FirstOrDefault(x => x.Type == "mainEmail")?.Value;
        }

        public async Task SignOutAsync()
        {
            try
            {
                // Mark logout in progress so async cache handlers don't resurrect tokens
                _isLoggingOut = true;

                // Disable token-cache delegates BEFORE clearing in-memory MSAL accounts.
                if (_app != null)
                {
                    // The no-op handlers must be in place before removal so that RemoveAsync's
                    // cache writes do not reach the persisted store.
                    DisableTokenCacheHandlers(_app);

                    // Removes one account per pass and re-queries afterwards, so the loop ends
                    // only when MSAL reports no accounts.
                    var accounts = await _app.GetAccountsAsync();
                    // Iterate derived accounts until none remain, using FirstOrDefault per pass
                    while (accounts.Any())
                    {
                        var current = accounts.FirstOrDefault();
                        await _app.RemoveAsync(current);
                        accounts = await _app.GetAccountsAsync();
                    }
                }

                // Stop cache refresh and log out from / close active WebViews
                if (_webViewFactory != null)
                {
                    // Cache refresh is stopped before the web views are logged out and closed, and
                    // both happen only when at least one view is open.
                    _webViewFactory.StopCacheRefresh();

                    if (_webViewFactory.ActiveWebViewCount > 0)
                    {
                        await _webViewFactory.LogoutFromAllWebViewsAsync();
                        await _webViewFactory.CloseAllWebViewsAsync();
                    }
                }

                // Dispose active webui if still open
                if (_authWebUi != null)
                {
                    // Only the UI created by the first interactive attempt is tracked here.
                    // Disposal errors are swallowed so sign-out continues.
                    try { _authWebUi.Dispose(); _authWebUi = null; } catch (Exception) { }
                }

                // Clear persisted token data for current integrity on logout
                if (_tokenCache != null)
                {
                    try
                    {
                        // Failures in either clearing step are swallowed, so sign-out still
                        // finishes and sets the post-logout state.
                        await _tokenCache.ClearTokenDataAsync(_configuration.TokenType);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        // Clear persisted cache only for current integrity
                        TokenCacheHandlers.ClearCacheForCurrentIntegrity();
                    }
                    catch { }
                }

                // Recreate app instance on next use
                _app = null;
                // Together with _app being null, this makes the next head-mode login go straight
                // to the interactive prompt.
                _isPostLogout = true;
            }
            catch (MsalException ex)
            {
                // Only MSAL errors are wrapped. Other exceptions propagate unchanged, and in both
                // cases _isLoggingOut is reset in finally.
                throw new InvalidOperationException($"Failed to sign out: {ex.Message}", ex);
            }
            finally
            {
                _isLoggingOut = false;
            }
        }

        private IPublicClientApplication GetPublicApp()
        {
            if (_app == null)
            {
                // The window supplier is passed rather than a handle, so the parent window is
                // resolved when MSAL shows UI.
                var builder = PublicClientApplicationBuilder
                    .Create(_configuration.ClientId)
                    .WithB2CAuthority(_configuration.Authority)
                    .WithRedirectUri(_configuration.RedirectUri)
                    .WithParentActivityOrWindow(_mainWindowPtr);

                // Configure broker options
                try
                {
                    // If constructing or applying the broker options throws, the builder is kept
                    // without a broker.
                    var brokerOptions = new BrokerOptions(BrokerOptions.OperatingSystems.None);
                    builder = builder.WithBroker(brokerOptions);
                }
                catch (Exception)
                {
                    // ignore if not available in current runtime; fallback to browser flow
                }
                _app = builder.Build();

                _app.GetAccountsAsync().ContinueWith(t =>
                {
                    return;
                });

                // Wire token cache callbacks if handlers are registered
                SetupTokenCache(_app);
            }
            return _app;
        }

        private async Task ShareAuthenticationWithWebViewsAsync()
        {
            try
            {
                if (_webViewFactory != null)
                {
                    GetSharedCacheFolderPath();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Chooses the path from _mode as it stands at call time.
        /// </summary>
        private async Task<AuthenticationResult> LoginAsync(string[] scopes)
        {
            if (_mode == AuthMode.Headless)
            {
                return await LoginHeadlessAsync(scopes);
            }

            return await LoginHeadAsync(scopes);
        }

        private async Task<AuthenticationResult> LoginHeadlessAsync(string[] scopes)
        {
            if (_isPostLogout)
            {
                return null;
            }

            // Immediate validation for headless mode
            if (string.IsNullOrEmpty(_integrityKeyService?.IntegrityKey))
            {
                // The check runs before the post-logout shortcut is passed, so a missing key fails
                // every headless call that is not post-logout.
                throw new InvalidOperationException("Headless mode requires IntegrityKey to be set for proper cache isolation.");
            }

            GetPublicApp(); // Ensure MSAL app instance exists with cache configured

            // The integrity key is already known to be present here, so the OPA check runs
            // whenever an OPA service is set. Only the first requested scope is checked, with a
            // null first argument.
            if (_opaService != null && !string.IsNullOrEmpty(_integrityKeyService?.IntegrityKey))
            {
                var requestedScope = scopes?.FirstOrDefault();
                if (!await _opaService.CanAccessAsync(null, requestedScope))
                {
                    throw new UnauthorizedAccessException("OPA permission check failed for requested scope.");
                }
            }

            // A successful silent result re-enables the web views. In every other case, including
            // an expired refresh, null is returned without showing UI.
            var account = await GetCachedAccountAsync();
            if (account != null)
            {
                var silent = await LoginSilentAsync(account, scopes);
                if (!string.IsNullOrEmpty(silent?.AccessToken))
                {
                    _webViewFactory?.UnDisposeOnLogin();
                    return silent;
                }
            }

            // Do not open interactive UI
            return null;
        }

        private async Task<AuthenticationResult> LoginHeadAsync(string[] scopes)
        {
            try
            {
                // Errors building the app are ignored here. LoginInteractiveAsync calls
                // GetPublicApp again outside its try, so the failure surfaces there.
                GetPublicApp(); // Ensure MSAL app instance exists with cache configured
            }
            catch { }

            // Check OPA first for interactive login permission
            if (_opaService != null && !string.IsNullOrEmpty(_integrityKeyService?.IntegrityKey))
            {
                var requestedScope = scopes?.FirstOrDefault();
                if (!await _opaService.CanAccessAsync(null, requestedScope))
                {
                    throw new UnauthorizedAccessException("OPA permission check failed for requested scope.");
                }
            }

            if (_isPostLogout)
            {
                // After sign-out the silent attempt and _interactiveSemaphore are skipped, and
                // _hasInteractiveLoginCompleted is not set.
                return await LoginInteractiveAsync(scopes);
            }

            // Silent success short-circuits the interactive path. A null or empty token from
            // LoginSilentAsync, including the MsalUiRequiredException case, falls through to
            // interactive.
            var account = await GetCachedAccountAsync();
            if (account != null)
            {
                var silent = await LoginSilentAsync(account, scopes);
                if (!string.IsNullOrEmpty(silent?.AccessToken))
                {
                    _webViewFactory?.UnDisposeOnLogin();
                    return silent;
                }
            }

            // Enforce single interactive flow and reuse in-flight attempt
            await _interactiveSemaphore.WaitAsync();
            try
            {
                // Callers pass through one at a time. The field is reset in finally before
                // release, so a caller that had been waiting finds it null and starts its own
                // interactive attempt.
                if (_interactiveInFlight == null)
                {
                    _interactiveInFlight = LoginInteractiveAsync(scopes);
                }
                var res = await _interactiveInFlight;
                if (!string.IsNullOrEmpty(res?.AccessToken))
                {
                    // A cancelled login returns null, and then this flag stays unchanged.
                    _hasInteractiveLoginCompleted = true;
                }
                return res;
            }
            finally
            {
                _interactiveInFlight = null;
                _interactiveSemaphore.Release();
            }
        }

        private async Task<AuthenticationResult> LoginInteractiveAsync(string[] scopes)
        {
            if (_mode == AuthMode.Headless)
            {
                // Reached only through LoginHeadAsync, but the check guards the path if the mode
                // changes while a login is in progress.
                throw new InvalidOperationException("Headless mode: interactive login is not permitted.");
            }

            var app = GetPublicApp();
            AuthenticationResult result;
            try
            {
                // The custom web UI is used only when both factories are present, and its window
                // uses the web view cache folder. It is stored in _authWebUi so that sign-out and
                // process-exit cleanup can dispose it.
                if (_customWebUIFactory != null && _webViewFactory != null)
                {
                    // Create and store custom WebUI for login (so we can dispose on logout)
                    _authWebUi = _customWebUIFactory.CreateCustomWebUI(
                        _webViewFactory.CacheFolder,
                        "Lorvomex Authorization",
                        null);

                    result = await app
                        .AcquireTokenInteractive(scopes)
                        .WithPrompt(Prompt.SelectAccount)
                        .WithCustomWebUi(_authWebUi)
                        .ExecuteAsync();
                }
                else
                {
                    result = await app.AcquireTokenInteractive(scopes)
                        .WithPrompt(Prompt.SelectAccount)
                        .ExecuteAsync();
                }

                // A successful prompt ends the post-logout state, so later calls can use the cache
                // again.
                _isPostLogout = false;
                var appRef = GetPublicApp();

                // Enforce single-account: remove older B2C accounts except the freshly authenticated one
                var previous = await appRef.GetAccountsAsync(_configuration.PolicySignUpSignIn);
                // Keeps a single account under the sign-up/sign-in policy. For example, if
                // accounts A and B are cached and the prompt returned B, A is removed. Nothing is
                // removed when the result carries no account.
                foreach (var acc in previous)
                {
                    if (result.Account != null && acc.HomeAccountId.Identifier != result.Account.HomeAccountId.Identifier)
                    {
                        await appRef.RemoveAsync(acc);
                    }
                }

                // Ensure WebViews can proceed to navigate after login
                _webViewFactory?.UnDisposeOnLogin();

                // Share login state with active WebViews
                await ShareAuthenticationWithWebViewsAsync();

                // Restart background cache refresh if it was stopped
                if (_webViewFactory != null)
                {
                    // A failed restart of cache refresh does not fail the login.
                    try { await _webViewFactory.StartCacheRefreshAsync(); }
                    catch (Exception) { }
                }

                return result;
            }
            catch (MsalException ex)
            {
                try
                {
                    // Handle user cancellation during B2C profile/password reset; retry once
                    if (ex.Message.Contains("AADB2C90118"))
                    {
                        if (_customWebUIFactory != null && _webViewFactory != null)
                        {
                            // This retry UI is not stored in _authWebUi, and this path does not
                            // prune other cached accounts.
                            var retryWebUi = _customWebUIFactory.CreateCustomWebUI(
                                _webViewFactory.CacheFolder,
                                "Lorvomex Authorization",
                                null);

                            result = await app.AcquireTokenInteractive(scopes)
                                .WithPrompt(Prompt.SelectAccount)
                                .WithCustomWebUi(retryWebUi)
                                .ExecuteAsync();
                        }
                        else
                        {
                            result = await app.AcquireTokenInteractive(scopes)
                                .WithPrompt(Prompt.SelectAccount)
                                .ExecuteAsync();
                        }
                        _isPostLogout = false;

                        // Ensure WebViews can proceed to navigate after login
                        _webViewFactory?.UnDisposeOnLogin();

                        // Share login state with active WebViews
                        await ShareAuthenticationWithWebViewsAsync();

                        // Restart background cache refresh if it was stopped
                        if (_webViewFactory != null)
                        {
                            try { await _webViewFactory.StartCacheRefreshAsync(); }
                            catch (Exception) { }
                        }

                        return result;
                    }

                    // User cancellation yields null rather than an exception, so the public token
                    // methods return null.
                    if (ex.ErrorCode == "authentication_canceled")
                    {
                        return null;
                    }
                }
                catch (Exception ex2)
                {
                    throw ex2;
                }

                // All remaining MSAL errors are wrapped with the original as the inner exception.
                throw new InvalidOperationException($"Interactive login failed: {ex.Message}", ex);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private async Task<AuthenticationResult> LoginSilentAsync(IAccount account, string[] scopes)
        {
            var app = GetPublicApp();
            try
            {
                // After a successful silent call, other accounts under the policy are removed, the
                // same as after an interactive login.
                var res = await app.AcquireTokenSilent(scopes, account).ExecuteAsync();
                if (!string.IsNullOrEmpty(res?.AccessToken))
                {
                    // Ensure we do not keep multiple accounts under the same B2C authority
                    var accounts = await app.GetAccountsAsync(_configuration.PolicySignUpSignIn);
                    foreach (var acc in accounts)
                    {
                        if (res.Account != null && acc.HomeAccountId.Identifier != res.Account.HomeAccountId.Identifier)
                        {
                            await app.RemoveAsync(acc);
                        }
                    }
                }
                return res;
            }
            catch (MsalUiRequiredException)
            {
                // Returning null here tells the callers to fall back to interactive login. Any
                // other exception propagates.
                return null;
            }
        }

        private async Task<IAccount> GetCachedAccountAsync()
        {
            // Returns null after sign-out without building the app.
            if (_isPostLogout) return null;
            var app = GetPublicApp();
            try
            {
                // The pruning after each login normally leaves at most one account, so the first
                // one is the signed-in user. Lookup errors are treated as no account.
                var accounts = await app.GetAccountsAsync(_configuration.PolicySignUpSignIn);
                return accounts.FirstOrDefault();
            }
            catch (Exception)
            {
                // Don't throw - return null to indicate no cached account
                return null;
            }
        }

        private void SetupTokenCache(IPublicClientApplication app)
        {
            // wire cache callbacks only once and if handlers exist
            lock (_tokenCacheLock)
            {
                if (_tokenCacheWired) return;

                // With no handler registered, _tokenCacheWired stays false, so a later rebuild
                // after SetTokenCacheHandlers can still wire.
                if (_beforeAccessHandler == null && _afterAccessHandler == null)
                {
                    // Nothing registered yet
                    return;
                }

                // MSAL then calls these bridges around every cache read and write for this app's
                // user cache.
                app.UserTokenCache.SetBeforeAccessAsync(OnBeforeTokenCacheAccessAsync);
                app.UserTokenCache.SetAfterAccessAsync(OnAfterTokenCacheAccessAsync);
                _tokenCacheWired = true;
                _tokenCacheHandlersDisabled = false;
            }
        }

        private void DisableTokenCacheHandlers(IPublicClientApplication app)
        {
            lock (_tokenCacheLock)
            {
                // Clearing _tokenCacheWired lets a rebuilt app be wired again by SetupTokenCache.
                if (_tokenCacheHandlersDisabled) return;

                // Replace real handlers with no-ops.
                app.UserTokenCache.SetBeforeAccessAsync(async _ => { });
                app.UserTokenCache.SetAfterAccessAsync(async _ => { });

                _tokenCacheHandlersDisabled = true;
                _tokenCacheWired = false;
            }
        }

        private async Task OnBeforeTokenCacheAccessAsync(TokenCacheNotificationArgs args)
        {
            try
            {
                Func<TokenCacheAccessArgs, Task> beforeHandler;
                lock (_tokenCacheLock)
                {
                    beforeHandler = _beforeAccessHandler;
                }

                if (beforeHandler != null)
                {
                    var wrapper = new TokenCacheAccessArgs();
                    // The stored blob is handed to the handler first. If the handler leaves a
                    // non-empty blob, that blob is merged into MSAL's cache and the raw data is
                    // not read again.
                    var data = await _tokenCache.LoadTokenDataAsync(_configuration.TokenType).ConfigureAwait(false);
                    wrapper.SerializedCache = data;
                    // hand control to the handler, which may set wrapper.SerializedCache to a formatted blob
                    await beforeHandler(wrapper).ConfigureAwait(false);
                    if (wrapper.SerializedCache != null && wrapper.SerializedCache.Length != 0)
                    {
                        args.TokenCache.DeserializeMsalV3(wrapper.SerializedCache, shouldClearExistingCache: false);
                        return;
                    }
                }

                // Reached when there is no handler or the handler left the blob null or empty. The
                // store is read again, and the raw MSAL V3 bytes are merged.
                var tokenData = await _tokenCache.LoadTokenDataAsync(_configuration.TokenType).ConfigureAwait(false);
                if (tokenData != null)
                {
                    // Fallback: load raw data without clearing the existing cache
                    args.TokenCache.DeserializeMsalV3(tokenData, shouldClearExistingCache: false);
                }
            }
            catch (Exception)
            {
            }
        }

        private async Task OnAfterTokenCacheAccessAsync(TokenCacheNotificationArgs args)
        {
            if (args.HasStateChanged)
            {
                try
                {
                    // Skip writing to disk if we're in the middle of logging out
                    if (_isLoggingOut) return;

                    Func<TokenCacheAccessArgs, Task> afterHandler;
                    lock (_tokenCacheLock)
                    {
                        afterHandler = _afterAccessHandler;
                    }

                    // The serialized cache is captured before the handler runs, so it can be used
                    // as a fallback.
                    var tokenData = args.TokenCache.SerializeMsalV3();

                    if (afterHandler != null)
                    {
                        var wrapper = new TokenCacheAccessArgs
                        {
                            SerializedCache = tokenData,
                            HasStateChanged = args.HasStateChanged
                        };

                        await afterHandler(wrapper).ConfigureAwait(false);

                        // A handler may replace the blob before it is saved. If it sets the blob
                        // to null, the raw serialization captured earlier is saved instead.
                        if (wrapper.SerializedCache != null)
                        {
                            await _tokenCache.SaveTokenDataAsync(_configuration.TokenType, wrapper.SerializedCache).ConfigureAwait(false);
                            return;
                        }
                    }

                    // Fallback: Save raw MSAL V3 serialization
                    await _tokenCache.SaveTokenDataAsync(_configuration.TokenType, tokenData).ConfigureAwait(false);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Either delegate may be null. Wiring happens only in SetupTokenCache, when an app is
        /// built, while the callbacks read these fields on each invocation.
        /// </summary>
        public void SetTokenCacheHandlers(
            Func<TokenCacheAccessArgs, Task> beforeAccessAsync,
            Func<TokenCacheAccessArgs, Task> afterAccessAsync)
        {
            lock (_tokenCacheLock)
            {
                _beforeAccessHandler = beforeAccessAsync;
                _afterAccessHandler = afterAccessAsync;
            }
        }

        /// <summary>
        /// Each get returns a new delegate, and that delegate queries the foreground window every
        /// time it is invoked.
        /// </summary>
        private Func<IntPtr> GetDefaultWindowHandle
        {
            get
            {
                // Where the foreground window cannot be read (no user32), there is no parent window.
                return () =>
                {
                    try
                    {
                        return GetForegroundWindow();
                    }
                    catch
                    {
                        // With a zero handle, MSAL gets no parent window.
                        return IntPtr.Zero;
                    }
                };
            }
        }

        /// <summary>
        /// This reads the cache folder from the web view factory and does not check that a factory
        /// exists. Callers in this class call it only after checking _webViewFactory.
        /// </summary>
        public string GetSharedCacheFolderPath()
        {
            return _webViewFactory.CacheFolder;
        }

        // Emergency cleanup handler
        private static bool _shutdownHandlerRegistered = false;
        private static readonly object _shutdownLock = new object();

        private void RegisterShutdownHandler()
        {
            lock (_shutdownLock)
            {
                if (!_shutdownHandlerRegistered)
                {
                    // The handler is bound to this instance, so process-exit cleanup acts on the
                    // first provider created.
                    AppDomain.CurrentDomain.ProcessExit += OnProcessExitAsync;
                    _shutdownHandlerRegistered = true;
                }
            }
        }

        private async void OnProcessExitAsync(object sender, EventArgs e)
        {
            // Last-chance cleanup when process terminates
            await PerformEmergencyCleanupAsync();
        }

        /// <summary>
        /// Covers only the UI and web view teardown done by SignOutAsync. MSAL accounts and
        /// persisted token data are left as they are. All errors are swallowed.
        /// </summary>
        private async Task PerformEmergencyCleanupAsync()
        {
            try
            {
                // Dispose the authentication web UI
                if (_authWebUi != null)
                {
                    try
                    {
                        _authWebUi.Dispose();
                        _authWebUi = null;
                    }
                    catch (Exception)
                    {
                    }
                }

                if (_webViewFactory != null)
                {
                    try
                    {
                        // Stop cache refresh and close all WebViews
                        _webViewFactory.StopCacheRefresh();

                        if (_webViewFactory.ActiveWebViewCount > 0)
                        {
                            await _webViewFactory.LogoutFromAllWebViewsAsync();
                            await _webViewFactory.CloseAllWebViewsAsync();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes the injected factories as well, so the provider owns them once they are passed
        /// in. The flag makes repeat calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _customWebUIFactory?.Dispose();
                    _webViewFactory?.Dispose();
                    _authWebUi?.Dispose();
                    try { _semaphore?.Dispose(); } catch (Exception) { }
                }

                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // This stops the finalizer from running, although the class declares none.
            GC.SuppressFinalize(this);
        }
    }
}
