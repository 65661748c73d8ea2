using Lorvomex.Authorization.Application.Enums;
using Lorvomex.Authorization.Application.Interfaces;
using Lorvomex.Authorization.Application.Interfaces.TokenCache;
using Lorvomex.Authorization.Infrastructure.Authentication;
using Lorvomex.Authorization.Infrastructure.Caching;
using Lorvomex.Authorization.Infrastructure.Configuration;
using Lorvomex.Authorization.Infrastructure.Extensions;
using Lorvomex.Authorization.Infrastructure.Services;
using Lorvomex.Authorization.Presentation.Services;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using PrilaDex.Company.Interfaces.Services;
using Unity;
using Unity.Injection;
using Unity.Lifetime;

namespace Lorvomex.PL.Common.eArchive.Module
{
    /// <summary>
    /// The cloud sign-in the eArchive clients use (IAuthSessionManager, taken by Lorvomex.PL.Common.eArchive.Infrastructure and Lorvomex.PL.Common.eArchive.DrasaBex): the
    /// Azure AD B2C configuration from appsettings.sso.json, the encrypted token cache, the web view
    /// factories of the sign-in window and the MSAL token provider over them (its cache kept through
    /// TokenCacheHandlers), all one per container.
    /// </summary>
    internal static class EArchiveAuthorization
    {
        public static void Register(IUnityContainer container)
        {
            // A logger factory registered by the host is kept; otherwise the sign-in windows log nowhere.
            if (!container.IsRegistered<ILoggerFactory>())
                container.RegisterInstance<ILoggerFactory>(NullLoggerFactory.Instance);

            container.RegisterType<IConfigurationReader, JsonConfigurationReader>(new ContainerControlledLifetimeManager());
            container.RegisterType<IAzureB2CConfiguration, AzureB2CConfiguration>(
                new ContainerControlledLifetimeManager(),
                new InjectionConstructor(typeof(IConfigurationReader)));
            container.RegisterType<ITokenCache, SecureTokenCache>(new ContainerControlledLifetimeManager());
            container.RegisterType<IAuthenticatedWebViewFactory, AuthenticatedWebViewFactory>(new ContainerControlledLifetimeManager());
            container.RegisterType<ICustomWebUIFactory, CustomWebUIFactory>(new ContainerControlledLifetimeManager());
            container.RegisterType<IOpaService, OpaService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IIntegrityKeyService, IntegrityKeyService>(new ContainerControlledLifetimeManager());

            container.RegisterFactory<ITokenProvider>(
                c =>
                {
                    var integrityKeyService = c.Resolve<IIntegrityKeyService>();
                    var companyDataService = c.Resolve<ICompanyDataService>();
                    // The sign-in is kept in the encrypted cache of the company's integrity key: the key
                    // set on connecting to the cloud, else the one kept with the company (ArchCompanyId).
                    TokenCacheHandlers.IntegrityKeyProvider = () =>
                        integrityKeyService.IntegrityKey ?? companyDataService.GetCompanyData()?.ArchCompanyId;

                    var provider = new MsalTokenProvider(
                        c.Resolve<IAzureB2CConfiguration>(),
                        c.Resolve<ITokenCache>(),
                        webViewFactory: c.Resolve<IAuthenticatedWebViewFactory>(),
                        customWebUIFactory: c.Resolve<ICustomWebUIFactory>(),
                        opaService: c.Resolve<IOpaService>(),
                        mode: AuthMode.Head,
                        integrityKeyService: integrityKeyService);
                    provider.SetTokenCacheHandlers(TokenCacheHandlers.BeforeAccessAsync, TokenCacheHandlers.AfterAccessAsync);
                    return provider;
                },
                new ContainerControlledLifetimeManager());

            container.RegisterType<IAuthenticationService, AuthenticationService>(new ContainerControlledLifetimeManager());
            container.RegisterType<IAuthSessionManager, AuthSessionManager>(new ContainerControlledLifetimeManager());
        }
    }
}
