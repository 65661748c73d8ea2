using Lorvomex.Authorization.Application.DTOs;
using Lorvomex.Authorization.Application.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.Authorization.Infrastructure.Configuration
{
    /// <summary>
    /// Configuration for Azure B2C authentication settings.
    /// Manages Azure B2C tenant configuration, policies, and scopes for JWT token authentication.
    /// </summary>
    public class AzureB2CConfiguration : IAzureB2CConfiguration
    {
        /// <summary>
        /// Every property reads this DTO on each access, but validation runs only once, in the
        /// constructor.
        /// </summary>
        private readonly AuthorizationB2CConfigurationDto _configuration;

        /// <summary>
        /// Gets the Azure B2C client ID.
        /// </summary>
        public string ClientId => _configuration.ClientId;

        /// <summary>
        /// Gets the Azure B2C authentication domain.
        /// </summary>
        public string AuthenticationDomain => _configuration.AuthDomain;

        /// <summary>
        /// Gets the Azure B2C tenant name.
        /// </summary>
        public string TenantName => _configuration.TenantName;

        /// <summary>
        /// Gets the Azure B2C sign-up/sign-in policy name.
        /// </summary>
        public string PolicySignUpSignIn => _configuration.PolicySignUpSignIn;

        /// <summary>
        /// Gets the default authentication scopes.
        /// </summary>
        public IEnumerable<string> DefaultScopes => new[] { $"https://{TenantName}.onmicrosoft.com/{ClientId}/User.Read" };

        /// <summary>
        /// Gets the token type for JWT tokens.
        /// </summary>
        public string TokenType { get; set; }

        /// <summary>
        /// Gets additional query parameters for authentication requests.
        /// </summary>
        public Dictionary<string, string> ExtraQueryParameters { get; set; }

        /// <summary>
        /// Gets the redirect URI constructed from tenant name.
        /// </summary>
        public string RedirectUri => $"https://{TenantName}.b2clogin.com/oauth2/nativeclient";

        /// <summary>
        /// Gets the full Azure B2C authority URL.
        /// </summary>
        public string Authority => $"https://{AuthenticationDomain}/tfp/{TenantName}.onmicrosoft.com/{PolicySignUpSignIn}";

        /// <summary>
        /// Gets the API domain for Security and Authorization Service.
        /// </summary>
        public string ApiDomain => _configuration.ApiDomain;

        /// <summary>
        /// Initializes a new instance of the AzureB2CConfiguration class.
        /// Uses the provided configuration DTO.
        /// </summary>
        /// <param name="configuration">Authorization configuration DTO.</param>
        public AzureB2CConfiguration(AuthorizationB2CConfigurationDto configuration)
        {
            // The field must be assigned before ValidateConfiguration runs, because every check
            // reads through it.
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            // Both constructors set the same TokenType and an empty ExtraQueryParameters. Neither
            // value is validated, and both can be replaced later through their setters.
            TokenType = "LorvomexKSeF";
            ExtraQueryParameters = new Dictionary<string, string>();
            ValidateConfiguration();
        }

        /// <summary>
        /// Initializes a new instance of the AzureB2CConfiguration class.
        /// Loads configuration from external IConfigurationReader.
        /// </summary>
        /// <param name="configurationReader">Configuration reader that provides Azure B2C configuration data.</param>
        public AzureB2CConfiguration(IConfigurationReader configurationReader)
        {
            // A null reader is turned into null by "?.", so a null reader and a reader that
            // returns null both throw ArgumentNullException under the reader's parameter name.
            var configDto = configurationReader?.ReadConfiguration() ?? throw new ArgumentNullException(nameof(configurationReader));

            _configuration = configDto ?? throw new ArgumentNullException(nameof(configurationReader));
            TokenType = "LorvomexKSeF";
            ExtraQueryParameters = new Dictionary<string, string>();
            ValidateConfiguration();
        }

        /// <summary>
        /// Gets the authentication scope for a specific application.
        /// </summary>
        /// <param name="applicationName">Name of the application (KSeF or Auth).</param>
        /// <returns>Authentication scope for the application.</returns>
        public string GetApplicationScope(string applicationName)
        {
            // A whitespace-only name is rejected with ArgumentNullException even though it is not
            // null.
            if (string.IsNullOrWhiteSpace(applicationName))
                throw new ArgumentNullException(nameof(applicationName), "Application name cannot be null or empty");

            // Applications is known to be non-null and non-empty here because validation passed at
            // construction.
            if (!_configuration.Applications.ContainsKey(applicationName))
                throw new ArgumentException($"Application '{applicationName}' not found in configuration", nameof(applicationName));

            return _configuration.Applications[applicationName].Scope;
        }

        /// <summary>
        /// Gets the domain for a specific application.
        /// </summary>
        /// <param name="applicationName">Name of the application (KSeF or Auth).</param>
        /// <returns>Application domain.</returns>
        public string GetApplicationDomain(string applicationName)
        {
            if (string.IsNullOrWhiteSpace(applicationName))
                throw new ArgumentNullException(nameof(applicationName), "Application name cannot be null or empty");

            if (!_configuration.Applications.ContainsKey(applicationName))
                throw new ArgumentException($"Application '{applicationName}' not found in configuration", nameof(applicationName));

            return _configuration.Applications[applicationName].Domain;
        }

        /// <summary>
        /// Gets all available applications.
        /// </summary>
        /// <returns>Collection of application names.</returns>
        public IEnumerable<string> GetAvailableApplications()
        {
            // This returns the dictionary's key collection, not a copy. Validation rejected an
            // empty set at construction.
            return _configuration.Applications.Keys;
        }

        /// <summary>
        /// Checks if an application exists in configuration.
        /// </summary>
        /// <param name="applicationName">Name of the application to check.</param>
        /// <returns>True if application exists, false otherwise.</returns>
        public bool HasApplication(string applicationName)
        {
            // Unlike the getters, this returns false instead of throwing for null, whitespace or
            // unknown names, so callers can check before calling GetApplicationScope or
            // GetApplicationDomain.
            return !string.IsNullOrWhiteSpace(applicationName) &&
                   _configuration.Applications.ContainsKey(applicationName);
        }

        /// <summary>
        /// Gets the URL for Azure Function.
        /// </summary>
        public string GetAzFunctionUrl(string functionName)
        {
            // A whitespace-only function name also throws ArgumentNullException.
            if (string.IsNullOrWhiteSpace(functionName))
                throw new ArgumentNullException(nameof(functionName));

            if (!_configuration.CloudFunctions.ContainsKey(functionName))
                throw new ArgumentException($"Cloud function '{functionName}' not found in configuration", nameof(functionName));

            return _configuration.CloudFunctions[functionName].Url;
        }

        /// <summary>
        /// Validates the configuration settings for completeness and correctness.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown when any required configuration value is missing or invalid.</exception>
        private void ValidateConfiguration()
        {
            // The checks run in this order and the first failure throws. The messages carry no
            // parameter name.
            if (string.IsNullOrWhiteSpace(ClientId))
                throw new ArgumentException($"{nameof(ClientId)} cannot be null or empty");

            if (string.IsNullOrWhiteSpace(AuthenticationDomain))
                throw new ArgumentException($"{nameof(AuthenticationDomain)} cannot be null or empty");

            if (string.IsNullOrWhiteSpace(TenantName))
                throw new ArgumentException($"{nameof(TenantName)} cannot be null or empty");

            if (string.IsNullOrWhiteSpace(PolicySignUpSignIn))
                throw new ArgumentException($"{nameof(PolicySignUpSignIn)} cannot be null or empty");

            // Applications and CloudFunctions must each be present and hold at least one entry, so
            // the lookups above never hit a null dictionary.
            if (_configuration.Applications == null || !_configuration.Applications.Any())
                throw new ArgumentException("Applications configuration cannot be empty");

            if (_configuration.CloudFunctions == null || !_configuration.CloudFunctions.Any())
                throw new ArgumentException("Cloud funtions configuration cannot be empty");
        }
    }
}
