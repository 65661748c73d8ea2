using Lorvomex.Authorization.Application.Interfaces;
using System;
using System.Threading.Tasks;

namespace Lorvomex.Authorization.Infrastructure.Services
{
    /// <summary>
    /// Session facade used by the cloud clients: hands out tokens, tells whether the user is
    /// signed in and signs the user out, all through the authentication service.
    /// </summary>
    public class AuthSessionManager : IAuthSessionManager
    {
        private readonly IAuthenticationService _authenticationService;

        public AuthSessionManager(IAuthenticationService authenticationService)
        {
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        /// <summary>
        /// Token for the default API scopes. Without <paramref name="withLogin"/> no login window
        /// is opened: a user who is not signed in gets null.
        /// </summary>
        public async Task<string> GetTokenAsync(bool withLogin = false)
        {
            if (!withLogin && !await IsLoggedAsync().ConfigureAwait(false))
            {
                return null;
            }

            // Null scopes make the token provider use its configured default scopes.
            return await _authenticationService.GetAccessTokenAsync(null).ConfigureAwait(false);
        }

        /// <summary>
        /// Token for one scope (for example the SodCloud API scope). Without
        /// <paramref name="login"/> a user who is not signed in gets null.
        /// </summary>
        public async Task<string> GetTokenAsync(string scope, bool login = true)
        {
            if (string.IsNullOrWhiteSpace(scope))
                throw new ArgumentException("Scope cannot be null or empty", nameof(scope));

            if (!login && !await IsLoggedAsync().ConfigureAwait(false))
            {
                return null;
            }

            return await _authenticationService.GetAccessTokenAsync(new[] { scope }).ConfigureAwait(false);
        }

        public Task<bool> IsLoggedAsync()
        {
            return _authenticationService.IsAuthenticatedAsync();
        }

        /// <summary>
        /// Returns true once the session is ended. A silent logout reports a failure as false;
        /// otherwise the error reaches the caller.
        /// </summary>
        public async Task<bool> LogoutAsync(bool silent = false)
        {
            try
            {
                await _authenticationService.LogoutAsync().ConfigureAwait(false);
                return true;
            }
            catch (Exception)
            {
                if (silent)
                {
                    return false;
                }
                throw;
            }
        }

        [Obsolete("Use LogoutAsync instead")]
        public Task ClearCachedSessionAsync()
        {
            return LogoutAsync(true);
        }

        public Task<string> GetCurrentUserNameAsync()
        {
            return _authenticationService.GetCurrentUserNameAsync();
        }

        /// <summary>
        /// The cloud e-mail, when given, is the explicitly chosen user; otherwise the Windows user
        /// of this session is taken, and the result is marked as not explicit.
        /// </summary>
        public (string, bool) GetDesktopUser(string cloudEmail)
        {
            if (!string.IsNullOrWhiteSpace(cloudEmail))
            {
                return (cloudEmail, true);
            }

            return (Environment.UserName, false);
        }
    }
}
