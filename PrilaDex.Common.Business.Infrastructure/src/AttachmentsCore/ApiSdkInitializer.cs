/*
 * Registers in a Unity container the services the attachments API SDK needs: configuration,
 * connection strings, user context, cached JWT token generation, HTTP and OData client factories,
 * and the attachments and maintenance services. AttachmentsCoreRepository calls it in its
 * constructor before resolving IAttachmentsService and IAttachmentsMaintenance, so this
 * registration must come before those resolves. Types registered with
 * ContainerControlledLifetimeManager are single instances per container; the others are created on
 * each resolve.
 */
using System;
using Microsoft.Extensions.Logging.Abstractions;
using PrilaDex.Administration.Interfaces.Services;
using Lorvomex.Attachments.Api.Sdk;
using Lorvomex.Attachments.Api.Sdk.Authorization;
using Lorvomex.Attachments.Api.Sdk.Configuration;
using Lorvomex.Attachments.Api.Sdk.Filters;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using IAttachmentsApiConfiguration = Lorvomex.Attachments.Api.Sdk.Configuration.IAttachmentsApiConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.AttachmentsCore
{
    internal static class ApiSdkInitializer
    {
        public static void RegisterTypes(IUnityContainer container)
        {
            container.RegisterType<IDateTimeProvider, DateTimeProvider>(new ContainerControlledLifetimeManager());
            container.RegisterType<IAttachmentsApiHttpClientFactory, AttachmentsApiHttpClientFactory>();
            container.RegisterType<IEncryptedConnectionStringProvider, EncryptedConnectionStringProvider>();
            container.RegisterType<IPublicKeyProvider, PublicKeyProvider>(new ContainerControlledLifetimeManager());
            // The encryptor is built once, on the first resolve of IAsymmetricEncryptor.
            container.RegisterFactory<IAsymmetricEncryptor>(c =>
            {
                var publicKeyProvider = c.Resolve<IPublicKeyProvider>();
                // Blocks on the asynchronous public key fetch, so a failure there surfaces from
                // that first resolve.
                return new AsymmetricEncryptor(publicKeyProvider.PublicKey.GetAwaiter().GetResult());
            }, new ContainerControlledLifetimeManager());

            container.RegisterType<Microsoft.Extensions.Caching.Memory.IMemoryCache, Microsoft.Extensions.Caching.Memory.MemoryCache>();
            // MemoryCacheOptions implements IOptions<MemoryCacheOptions> itself, so a default
            // instance serves as its own options wrapper.
            container.RegisterType<Microsoft.Extensions.Options.IOptions<Microsoft.Extensions.Caching.Memory.MemoryCacheOptions>, Microsoft.Extensions.Caching.Memory.MemoryCacheOptions>();
            // The null logger factory and provider discard all of the SDK's log output.
            container.RegisterType<Microsoft.Extensions.Logging.ILoggerFactory, NullLoggerFactory>();
            container.RegisterType<Microsoft.Extensions.Logging.ILoggerProvider, NullLoggerProvider>();
            // The explicit constructor makes the cache decorator wrap a JwtTokenGenerator resolved
            // by its concrete type, so resolving IJwtTokenGenerator does not lead back to the
            // decorator. As a single instance, it keeps the one IMemoryCache it received for the
            // container's lifetime.
            container.RegisterType<IJwtTokenGenerator, JwtTokenGeneratorCacheDecorator>(new ContainerControlledLifetimeManager(),
                new InjectionConstructor(
                new Unity.Injection.ResolvedParameter<Microsoft.Extensions.Caching.Memory.IMemoryCache>(),
                new Unity.Injection.ResolvedParameter<IUserContextProvider>(),
                new Unity.Injection.ResolvedParameter<IDateTimeProvider>(),
                new Unity.Injection.ResolvedParameter<JwtTokenGenerator>()));

            container.RegisterType<IAttachmentsService, AttachmentsService>();
            container.RegisterType<IODataClientFactory, ODataClientFactory>();
            // A single instance, so the same provider, which refreshes itself on logon, is the one
            // given to the token generator.
            container.RegisterType<IUserContextProvider, UserContextProvider>(new ContainerControlledLifetimeManager());
            container.RegisterType<IAttachmentsApiConfiguration, AppConfigAttachmentsConfiguration>(new ContainerControlledLifetimeManager());
            container.RegisterType<IConnectionStringProvider, ConnectionStringProvider>(new ContainerControlledLifetimeManager());
            container.RegisterType<IAttachmentsMaintenance, AttachmentsMaintenance>(new ContainerControlledLifetimeManager());
        }
    }
}
