/*
 * Attaches the session's access token to pages shown in a WPF WebView2 control. InjectTokenAsync
 * records the origin of the target URL, registers a request handler that adds an Authorization
 * header to requests for that origin, then navigates. SetupTokenInterception adds a
 * DOMContentLoaded handler that, on that origin, writes the token and an MSAL-style cache built by
 * GetFullMsalDataJsonAsync into browser storage and window globals. RefreshTokenInWebViewAsync
 * later rewrites the access-token parts. The origin and latest token live in fields that all
 * handlers read, so no URL matches until InjectTokenAsync has run. CoreWebView2 is used without a
 * null check, so it must be initialized first.
 */
using Microsoft.Practices.Prism.Logging;
using Microsoft.Web.WebView2.Wpf;
using Newtonsoft.Json;
using Lorvomex.Authorization.Application.Interfaces;
using System;
using System.Threading.Tasks;


namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    public class WebViewHelper
    {
        /// <summary>
        /// Every token read goes through GetTokenAsync on this service. Unlike the logger, it is
        /// stored without a null check.
        /// </summary>
        private readonly IAuthSessionManager _authService;
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// Holds the scheme, host and any non-default port of the last URL given to
        /// InjectTokenAsync. It stays null before that call, or when that URL is not absolute, and
        /// then IsAllowedOrigin is false for every URL.
        /// </summary>
        private string _allowedOrigin;
        /// <summary>
        /// Each header handler reads this when a request fires, so assigning it changes the header
        /// on later requests without re-registering anything. It is set by
        /// SetupHeaderInterceptorAsync, the DOMContentLoaded handler and
        /// RefreshTokenInWebViewAsync, each only with a non-empty token.
        /// </summary>
        private string _currentToken;

        public WebViewHelper(IAuthSessionManager authService, ILoggerFacade logger)
        {
            _authService = authService;
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Wstrzykuje token do WebView2 przed załadowaniem strony
        /// </summary>
        public async Task InjectTokenAsync(WebView2 webView, string targetUrl)
        {
            // WebView2 may only be used on the thread that owns it, so calls from other threads
            // are routed through its dispatcher.
            if (webView.Dispatcher.CheckAccess())
            {
                await InjectTokenInternalAsync(webView, targetUrl);
            }
            else
            {
                // InvokeAsync here returns a DispatcherOperation whose result is the lambda's
                // Task. Awaiting it resumes once the lambda returns at its first pending await,
                // without waiting for that inner Task.
                await webView.Dispatcher.InvokeAsync(async () =>
                {
                    await InjectTokenInternalAsync(webView, targetUrl);
                });
            }
        }

        private async Task InjectTokenInternalAsync(WebView2 webView, string targetUrl)
        {

            // Kept in a field rather than captured, so handlers registered by earlier calls also
            // switch to this origin.
            _allowedOrigin = GetOrigin(targetUrl);
            var token = await GetCurrentTokenAsync();
            // With no token, no handler is added for this call, yet the page still opens. Handlers
            // from earlier calls remain and keep sending the previous token.
            if (!string.IsNullOrEmpty(token))
            {
                SetupHeaderInterceptorAsync(webView, token);
            }
            // Navigation comes after the handler is attached, so the page's first request already
            // carries the header.
            webView.CoreWebView2.Navigate(targetUrl);
        }

        private static string GetOrigin(string url)
        {
            Uri uri;
            // Relative, malformed or null input gives null. Otherwise only the scheme and
            // authority are kept, so a path or query never affects the comparison.
            return Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri.GetLeftPart(UriPartial.Authority) : null;
        }

        private bool IsAllowedOrigin(string url)
        {
            var origin = GetOrigin(url);
            // Hosts that differ only in casing still match. A null origin on either side never
            // matches.
            return origin != null && string.Equals(origin, _allowedOrigin, StringComparison.OrdinalIgnoreCase);
        }


        /// <summary>
        /// Each call adds another handler and filter that send the most recently stored token;
        /// nothing here removes them.
        /// </summary>
        private void SetupHeaderInterceptorAsync(WebView2 webView, string token)
        {
            _currentToken = token;
            // The lambda reads the field at request time rather than the token argument, so later
            // token updates reach every registered handler.
            webView.CoreWebView2.WebResourceRequested += (sender, args) =>
            {
                if (IsAllowedOrigin(args.Request.Uri))
                {
                    args.Request.Headers.SetHeader("Authorization", "Bearer " + _currentToken);
                }
            };

            // The "*" filter with context All raises the event for every request of every resource
            // type. The origin check in the handler narrows which requests get the header.
            webView.CoreWebView2.AddWebResourceRequestedFilter("*",
                Microsoft.Web.WebView2.Core.CoreWebView2WebResourceContext.All);
        }

        public void SetupTokenInterception(WebView2 webView)
        {
            // Uses the synchronous Invoke, so the handler is registered by the time this method
            // returns.
            if (webView.Dispatcher.CheckAccess())
            {
                SetupTokenInterceptionInternal(webView);
            }
            else
            {
                webView.Dispatcher.Invoke(() =>
                {
                    SetupTokenInterceptionInternal(webView);
                });
            }
        }

        private void SetupTokenInterceptionInternal(WebView2 webView)
        {
            // The handler runs after each navigation or reload, so storage is rewritten on every
            // matching page. Each call of SetupTokenInterception adds another such handler.
            webView.CoreWebView2.DOMContentLoaded += async (sender, args) =>
            {
                // The lambda is async void, so an uncaught exception would be rethrown on the
                // dispatcher. Here it is logged instead.
                try
                {
                    // Checked on every load, so pages reached on another origin get nothing
                    // written.
                    if (!IsAllowedOrigin(webView.CoreWebView2.Source))
                        return;

                    // Pobieramy pełne dane MSAL
                    var msalJson = await GetFullMsalDataJsonAsync();
                    // The JSON is empty only when the service returned an empty token. The token
                    // is then read a second, separate time for the script.
                    if (!string.IsNullOrEmpty(msalJson))
                    {
                        var token = await GetCurrentTokenAsync();
                        if (!string.IsNullOrEmpty(token))
                        {
                            _currentToken = token;
                            // The JSON and token are inserted into single-quoted JavaScript
                            // literals, and doubled braces are interpolation escapes that become
                            // single braces in the script. The script derives cache keys from
                            // msalData. Realm is the part of localAccountId after its last hyphen,
                            // and the stored localAccountId is the part before its first, so
                            // "a-b-c" gives "c" and "a". The scope is stripped to letters and
                            // digits in the access-token key. The JSON from
                            // GetFullMsalDataJsonAsync has no id_token, so the id-token entry is
                            // not written. Both events fire after storage is filled.
                            await webView.CoreWebView2.ExecuteScriptAsync($@"
                            // Symulujemy strukturę MSAL Cache jak w przeglądarce
                            var msalData = JSON.parse('{msalJson}');
                            
                            // Klasyczne storage dla kompatybilności
                            sessionStorage.setItem('access_token', '{token}');
                            localStorage.setItem('access_token', '{token}');
                            
                            // Generuj klucze jak prawdziwy MSAL
                            var homeAccountId = msalData.account.localAccountId;
                            var environment = msalData.account.environment;
                            var realm = homeAccountId.split('-').slice(-1)[0]; // ostatnia część po myślniku
                            var clientId = msalData.client_id;
                            var target = msalData.scope;
                            
                            // Klucz dla account (format: homeAccountId-environment-realm)
                            var accountKey = homeAccountId + '-' + environment + '-' + realm;
                            
                            // Klucz dla access token (długi format jak w prawdziwym MSAL)
                            var accessTokenKey = homeAccountId + '-' + environment + '-accesstoken-' + clientId + '-' + realm + '-' + target.replace(/[^a-zA-Z0-9]/g, '') + '--';
                            
                            // Klucz dla id token
                            var idTokenKey = homeAccountId + '-' + environment + '-idtoken-' + clientId + '-' + realm + '---';
                            
                            // MSAL Cache struktura - w localStorage jak w prawdziwym MSAL
                            localStorage.setItem('msal.account.keys', JSON.stringify([accountKey]));
                            
                            // Token keys per client ID (jak w prawdziwym MSAL)
                            var clientTokenKeys = {{
                                'idToken': [idTokenKey],
                                'accessToken': [accessTokenKey],
                                'refreshToken': [] // można dodać później
                            }};
                            localStorage.setItem('msal.token.keys.' + clientId, JSON.stringify(clientTokenKeys));
                            
                            // Uproszczone klucze dla kompatybilności
                            localStorage.setItem('msal.token.keys.accessToken', JSON.stringify([homeAccountId]));
                            localStorage.setItem('msal.token.keys.idToken', JSON.stringify([homeAccountId]));
                            
                            // Account info (pełna struktura)
                            if (msalData.account) {{
                                localStorage.setItem('msal.account.' + accountKey, JSON.stringify({{
                                    'homeAccountId': homeAccountId,
                                    'environment': environment,
                                    'realm': realm,
                                    'localAccountId': homeAccountId.split('-')[0], // pierwsza część
                                    'username': msalData.account.username,
                                    'name': msalData.account.name
                                }}));
                            }}
                            
                            // Access Token info (długi klucz)
                            localStorage.setItem(accessTokenKey, JSON.stringify({{
                                'homeAccountId': homeAccountId,
                                'credentialType': 'AccessToken',
                                'secret': msalData.access_token,
                                'cachedAt': Math.floor(Date.now() / 1000).toString(),
                                'expiresOn': msalData.expires_on.toString(),
                                'extendedExpiresOn': msalData.expires_on.toString(),
                                'environment': environment,
                                'clientId': clientId,
                                'realm': realm,
                                'target': target,
                                'tokenType': 'Bearer'
                            }}));
                            
                            // ID Token jeśli dostępny (długi klucz)
                            if (msalData.id_token) {{
                                localStorage.setItem(idTokenKey, JSON.stringify({{
                                    'credentialType': 'IdToken',
                                    'homeAccountId': homeAccountId,
                                    'environment': environment,
                                    'clientId': clientId,
                                    'secret': msalData.id_token,
                                    'cachedAt': Math.floor(Date.now() / 1000).toString(),
                                    'expiresOn': msalData.expires_on.toString(),
                                    'realm': realm
                                }}));
                            }}
                            
                            // Global objects dla łatwego dostępu
                            window.authToken = '{token}';
                            window.msalData = msalData;
                            
                            // Events
                            window.dispatchEvent(new CustomEvent('tokenReady', {{ detail: msalData }}));
                            window.dispatchEvent(new CustomEvent('msalCacheReady', {{ detail: msalData }}));
                            ");
                        }
                        else
                        {
                            // Reached when the JSON read succeeded but the second read came back
                            // empty, for instance because it threw and GetCurrentTokenAsync turned
                            // the exception into an empty string.
                            _logger.Log("Access token is empty - silent authentication might have failed", Category.Warn, Priority.Medium);
                        }
                    }
                    else
                    {
                        // Empty JSON means the service gave an empty token. A throwing first read
                        // instead leads to the fallback JSON, and processing continues.
                        _logger.Log("No MSAL token available - user not logged in", Category.Info, Priority.Low);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Log($"Error in token interception: {ex.Message}", Category.Exception, Priority.High);
                }
            };
        }

        /// <summary>
        /// Any failure is logged and turned into an empty string, so callers only need to test
        /// IsNullOrEmpty. A null from the service is passed through as is.
        /// </summary>
        private async Task<string> GetCurrentTokenAsync()
        {

            try
            {
                return await _authService.GetTokenAsync();
            }
            catch (Exception ex)
            {
                _logger.Log($"Error getting current token: {ex.Message}", Category.Exception, Priority.High);
                return string.Empty;
            }

        }

        /// <summary>
        /// Builds the JSON the scripts parse as msalData. It holds the current access token,
        /// expires_on computed anew on each call as now plus 3600 seconds in Unix time, and fixed
        /// scope, client id and account fields that the scripts' key formulas consume.
        /// </summary>
        private async Task<string> GetFullMsalDataJsonAsync()
        {
            try
            {
                var accessToken = await _authService.GetTokenAsync();
                // An empty or null token gives an empty string, which both callers treat as
                // nothing to write.
                if (!string.IsNullOrEmpty(accessToken))
                {
                    // Tworzymy pełną strukturę MSAL Cache identyczną z przeglądarką
                    var msalCacheData = new
                    {
                        access_token = accessToken,
                        expires_on = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds(), // Token MSAL przez 1h
                        scope = "default",
                        client_id = "default",
                        account = new
                        {
                            localAccountId = "default-user",
                            environment = "https://login.microsoftonline.com",
                            username = "user@domain.com",
                            name = "Current User"
                        }
                    };

                    return JsonConvert.SerializeObject(msalCacheData);
                }
                return string.Empty;
            }
            catch
            {
                // Fallback - prosta struktura
                var token = await _authService.GetTokenAsync();
                // Reached when the first read threw. The token is read once more and wrapped with
                // access_token only. If this read throws too, the exception leaves the method.
                var msalData = new
                {
                    access_token = token
                };
                return JsonConvert.SerializeObject(msalData);
            }
        }

        /// <summary>
        /// Refreshes token in WebView2 
        /// </summary>
        public async Task RefreshTokenInWebViewAsync(WebView2 webView)
        {
            // Does nothing when the current page is not on the recorded origin, including before
            // InjectTokenAsync has run.
            if (!IsAllowedOrigin(webView.CoreWebView2.Source))
                return;

            var msalJson = await GetFullMsalDataJsonAsync();
            if (!string.IsNullOrEmpty(msalJson))
            {
                var token = await GetCurrentTokenAsync();
                // An empty second read leaves _currentToken unchanged, but the script below still
                // runs with an empty token string.
                if (!string.IsNullOrEmpty(token))
                    _currentToken = token;
                // Uses the same key formula as the load-time script, so with the same JSON it
                // overwrites the earlier access-token entry. Account and id-token entries are left
                // untouched, and tokenRefreshed is raised instead of tokenReady.
                await webView.CoreWebView2.ExecuteScriptAsync($@"
                var msalData = JSON.parse('{msalJson}');
                
                // Refresh klasycznych storage
                sessionStorage.setItem('access_token', '{token}');
                localStorage.setItem('access_token', '{token}');
                
                // Refresh MSAL cache w localStorage
                var homeAccountId = msalData.account.localAccountId;
                var environment = msalData.account.environment;
                var realm = homeAccountId.split('-').slice(-1)[0];
                var clientId = msalData.client_id;
                var target = msalData.scope;
                var accessTokenKey = homeAccountId + '-' + environment + '-accesstoken-' + clientId + '-' + realm + '-' + target.replace(/[^a-zA-Z0-9]/g, '') + '--';
                
                localStorage.setItem(accessTokenKey, JSON.stringify({{
                    'homeAccountId': homeAccountId,
                    'credentialType': 'AccessToken',
                    'secret': msalData.access_token,
                    'cachedAt': Math.floor(Date.now() / 1000).toString(),
                    'expiresOn': msalData.expires_on.toString(),
                    'extendedExpiresOn': msalData.expires_on.toString(),
                    'environment': environment,
                    'clientId': clientId,
                    'realm': realm,
                    'target': target,
                    'tokenType': 'Bearer'
                }}));
                
                // Update global objects
                window.authToken = '{token}';
                window.msalData = msalData;
                
                // Events
                window.dispatchEvent(new CustomEvent('tokenRefreshed', {{ detail: msalData }}));
            ");
            }
        }
    }
}
