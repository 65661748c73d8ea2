using System;
using System.Threading;
using System.Threading.Tasks;
using Lorvomex.Authorization.Application.Interfaces;

namespace Lorvomex.Authorization.Infrastructure.Services
{
    /// <summary>
    /// Implementation of authentication service using Azure B2C
    /// </summary>
    public class AuthenticationService : IAuthenticationService, IDisposable
    {
        private readonly ITokenProvider _tokenProvider;
        private readonly IAzureB2CConfiguration _configuration;
        private bool _disposedValue;

        /// <summary>
        /// Initializes a new instance of the AuthenticationService
        /// </summary>
        /// <param name="tokenProvider">Token provider for authentication</param>
        /// <param name="configuration">Azure B2C configuration</param>
        public AuthenticationService(ITokenProvider tokenProvider, IAzureB2CConfiguration configuration)
        {
            _tokenProvider = tokenProvider ?? throw new ArgumentNullException(nameof(tokenProvider));
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        #region IAuthenticationService Implementation

        /// <summary>
        /// Authenticates user with default scopes
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Authentication result containing access token and user information</returns>
        public async Task<CloudAuthenticationResult> LoginAsync(CancellationToken cancellationToken = default)
        {
            // Any exception from the provider is turned into a failure result carrying its
            // message, so callers of LoginAsync never see it thrown.
            try
            {
                var accessToken = await _tokenProvider.GetTokenAsync(null);
                // The expiry is not read from the token but set to one hour after the current UTC
                // time, so a token obtained at 09:15 UTC is reported as expiring at 10:15 UTC. A
                // null or empty token becomes a failure result, not an exception.
                return string.IsNullOrEmpty(accessToken)
                    ? new CloudAuthenticationResult("Authentication failed")
                    : new CloudAuthenticationResult(accessToken, DateTime.UtcNow.AddHours(1), _tokenProvider.ApiScopes);
            }
            catch (Exception ex)
            {
                return new CloudAuthenticationResult($"Authentication error: {ex.Message}");
            }
        }

        /// <summary>
        /// Authenticates user with specific scopes
        /// </summary>
        /// <param name="scopes">Specific scopes to request</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Authentication result containing access token and user information</returns>
        public async Task<CloudAuthenticationResult> LoginAsync(System.Collections.Generic.IEnumerable<string> scopes, CancellationToken cancellationToken = default)
        {
            try
            {
                var accessToken = await _tokenProvider.GetTokenAsync(scopes);
                // The result reports the scopes the caller requested, not the provider's default
                // ApiScopes.
                return string.IsNullOrEmpty(accessToken)
                    ? new CloudAuthenticationResult("Authentication failed")
                    : new CloudAuthenticationResult(accessToken, DateTime.UtcNow.AddHours(1), scopes);
            }
            catch (Exception ex)
            {
                return new CloudAuthenticationResult($"Authentication error: {ex.Message}");
            }
        }

        /// <summary>
        /// Gets an access token for the specified scopes
        /// </summary>
        /// <param name="scopes">Required scopes</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Access token or null if not available</returns>
        public async Task<string> GetAccessTokenAsync(System.Collections.Generic.IEnumerable<string> scopes, CancellationToken cancellationToken = default)
        {
            // Unlike LoginAsync, nothing is wrapped here: provider exceptions reach the caller and
            // a null or empty token is passed through as is.
            return await _tokenProvider.GetTokenAsync(scopes);
        }

        /// <summary>
        /// Gets an access token for a specific application
        /// </summary>
        /// <param name="applicationName">Name of the application in the configuration</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Access token for the application API</returns>
        public async Task<string> GetAccessTokenForApplicationAsync(string applicationName, CancellationToken cancellationToken = default)
        {
            // Blank names are rejected before the configuration lookup, so HasApplication never
            // receives null or whitespace.
            if (string.IsNullOrWhiteSpace(applicationName))
            {
                throw new ArgumentException("Application name cannot be null or empty", nameof(applicationName));
            }

            // An unknown name throws instead of requesting a token with no scope.
            if (!_configuration.HasApplication(applicationName))
            {
                throw new ArgumentException($"Application '{applicationName}' not found in configuration", nameof(applicationName));
            }

            // Each configured application maps to exactly one scope, sent as a one-element array.
            var scope = _configuration.GetApplicationScope(applicationName);
            return await _tokenProvider.GetTokenAsync(new[] { scope });
        }

        /// <summary>
        /// Checks if user is authenticated
        /// </summary>
        /// <returns>True if user is authenticated, false otherwise</returns>
        public async Task<bool> IsAuthenticatedAsync()
        {
            return await _tokenProvider.IsUserSignedInAsync();
        }

        /// <summary>
        /// Gets the current user's name
        /// </summary>
        /// <returns>Current user's name, null if not authenticated</returns>
        public async Task<string> GetCurrentUserNameAsync()
        {
            return await _tokenProvider.GetCurrentAccoutNameAsync();
        }

        /// <summary>
        /// Logs out the current user
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task representing the logout operation</returns>
        public async Task LogoutAsync(CancellationToken cancellationToken = default)
        {
            await _tokenProvider.SignOutAsync();
        }

        /// <summary>
        /// Gets all available application names from configuration
        /// </summary>
        /// <returns>List of application names</returns>
        public System.Collections.Generic.IEnumerable<string> GetAvailableApplications()
        {
            return _configuration.GetAvailableApplications();
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Disposes the authentication service and its dependencies
        /// </summary>
        /// <param name="disposing">True if called from Dispose, false if called from finalizer</param>
        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls do nothing, so the provider is disposed at
            // most once.
            if (!_disposedValue)
            {
                // The provider is released only on the explicit Dispose path, never from a
                // finalizer.
                if (disposing)
                {
                    // The service owns the provider it was given, so it must not be used elsewhere
                    // once the service is disposed.
                    _tokenProvider?.Dispose();
                }
                _disposedValue = true;
            }
        }

        /// <summary>
        /// Disposes the authentication service
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
