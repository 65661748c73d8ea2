/*
 * Wires the licensing services into the application's Unity container for Prism, splitting most
 * licence services into a local and an external copy. RegisterTypes first takes the root container
 * and creates two child containers, each tagged with its own LicenceSource. Per-source services
 * are registered as singletons in each child, and the root gets a factory that builds a proxy over
 * both copies plus IExternalLicenceConfiguration. Shared services go straight into the root, and
 * some registrations depend on values resolved part-way through, so the stage order matters.
 * InstallData depends on RegisterTypes having run, since it uses the stored root container.
 */
using System;
using System.Collections.Generic;
using Prism.Ioc;
using PrilaDex.Tools;
using Prism.Modularity;
using Prism.Unity;
using PrilaDex.OnlineLicencing.ApplicationLayer;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Infrastructure;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Unity.Resolution;

namespace PrilaDex.OnlineLicencing.BaseModule
{
	/// <summary>
	/// Represents the base module which is used by clients for licence validation.
	/// </summary>
	/// <seealso cref="IModule" />
	public abstract class LicencingBaseModule : IModule
	{
		/// <summary>
		/// Root container behind the Prism registry; it is null until RegisterTypes runs, and from
		/// then on registrations made through the registry or through this field land in the same
		/// container.
		/// </summary>
		protected IUnityContainer UnityContainer;
		/// <summary>
		/// Child of UnityContainer: its singletons are separate from those in
		/// LocalLicenceContainer, and anything it lacks is resolved from the root.
		/// </summary>
		protected IUnityContainer ExternalLicenceContainer;
		protected IUnityContainer LocalLicenceContainer;
		protected IApplicationModeProvider applicationModeProvider;
		protected IPowerToysValidator powerToysValidator;
		/// <summary>
		/// Shared label for every timing scope in RegisterTypes; each stage adds its own sub-label.
		/// </summary>
		private readonly string _LicencingBaseModule_Initialize = $"{nameof(LicencingBaseModule)}.{nameof(OnInitialized)}()";

		/// <summary>
		/// Registers the types.
		/// </summary>
		/// <param name="containerRegistry">The container registry.</param>
		public virtual void RegisterTypes(IContainerRegistry containerRegistry)
		{
			CreateLocalAndExternalContainer(containerRegistry);
			// Each child answers LicenceSource with its own value, so a service built in a child
			// that asks for LicenceSource learns which side it serves.
			LocalLicenceContainer.RegisterInstance(LicenceSource.Local);
			ExternalLicenceContainer.RegisterInstance(LicenceSource.External);
			// As a using declaration, this timer is disposed only when the method returns, so it
			// spans all the nested stage timers.
			using var perfomanceScope = new PerformanceMeterScope(_LicencingBaseModule_Initialize);
			using (var actionTimer = new PerformanceMeterScope(_LicencingBaseModule_Initialize, "Stage 1"))
			{
				// Registers a default only when none exists, so a registration made earlier
				// elsewhere is kept.
				if (!containerRegistry.IsRegistered<IPowerToysValidator>())
					containerRegistry.RegisterSingleton<IPowerToysValidator, PowerToysValidator>();
			}

			using (var actionTimer = new PerformanceMeterScope(_LicencingBaseModule_Initialize, "Stage 2"))
			{
				if (!containerRegistry.IsRegistered<IApplicationModeProvider>())
					containerRegistry.RegisterSingleton<IApplicationModeProvider, ApplicationModeProvider>();
				// Resolved now, during registration, because the mode picks which activation
				// service is registered below; the provider and its dependencies must already be
				// resolvable at this point.
				applicationModeProvider = UnityContainer.Resolve<IApplicationModeProvider>();
				if (applicationModeProvider.IsOfflineMode)
				{
					containerRegistry.RegisterSingleton<ILicenceActivationService, OfflineLicenceActivationService>();
				}
				else
				{
					containerRegistry.RegisterSingleton<ILicenceActivationService, LicenceActivationService>();
				}

				// The factory runs on first resolve, not here, which is why it can depend on the
				// named configuration service and the signature list that are registered only in
				// stages 6 and 7.
				containerRegistry.RegisterSingleton<ILicenceDecoder>(c => new LicenceDecoder(UnityContainer.Resolve<ISignatureFormattersProvider>(), UnityContainer.Resolve<List<ISignatureFormattersProvider>>(), UnityContainer.Resolve<IPowerToysValidator>(), UnityContainer.Resolve<IConfigurationService>("UserConfigurationService")));
			}

			using (var actionTimer = new PerformanceMeterScope(_LicencingBaseModule_Initialize, "Stage 3"))
			{
				LocalLicenceContainer.RegisterType<ILicencesEmergencyModeService, LicencesEmergencyModeService>(new ContainerControlledLifetimeManager());
				ExternalLicenceContainer.RegisterType<ILicencesEmergencyModeService, LicencesEmergencyModeService>(new ContainerControlledLifetimeManager());
				// Unlike the later proxies, this factory is given no lifetime manager, but the two
				// services it wraps are still one instance per child.
				UnityContainer.RegisterFactory<ILicencesEmergencyModeService>(ct => new ProxyLicencesEmergencyModeService(LocalLicenceContainer.Resolve<ILicencesEmergencyModeService>(), ExternalLicenceContainer.Resolve<ILicencesEmergencyModeService>(), UnityContainer.Resolve<IExternalLicenceConfiguration>()));
			}

			using (var actionTimer = new PerformanceMeterScope(_LicencingBaseModule_Initialize, "Stage 4"))
			{
				LocalLicenceContainer.RegisterSingleton<ILicenceValidator, LicenceValidator>();
				ExternalLicenceContainer.RegisterSingleton<ILicenceValidator, LicenceValidator>();
				// Like the other proxies, built over each child's own service: a type mapping would
				// hand the proxy itself to its own constructor.
				UnityContainer.RegisterFactory<ILicenceValidator>(
						c => new ProxyLicenceValidator(
							LocalLicenceContainer.Resolve<ILicenceValidator>(),
							ExternalLicenceContainer.Resolve<ILicenceValidator>(),
							LocalLicenceContainer.Resolve<ILicencingManager>(),
							ExternalLicenceContainer.Resolve<ILicencingManager>(),
							UnityContainer.Resolve<IExternalLicenceConfiguration>()),
						new ContainerControlledLifetimeManager());
			}

			using (var actionTimer = new PerformanceMeterScope(_LicencingBaseModule_Initialize, "Stage 5"))
			{
				// The validator proxy from stage 4 resolves these managers lazily, so registering
				// them after it works.
				LocalLicenceContainer.RegisterSingleton<ILicencingManager, LicencingManager>();
				ExternalLicenceContainer.RegisterSingleton<ILicencingManager, LicencingManager>();
				UnityContainer.RegisterFactory<ILicencingManager>(
						c => new ProxyLicencingManager(
							LocalLicenceContainer.Resolve<ILicencingManager>(),
							ExternalLicenceContainer.Resolve<ILicencingManager>(),
							UnityContainer.Resolve<IExternalLicenceConfiguration>()),
						new ContainerControlledLifetimeManager());
			}

			using (var actionTimer = new PerformanceMeterScope(_LicencingBaseModule_Initialize, "Stage 6"))
			{
				// Registered under the name that the decoder and address factories resolve;
				// IUserConfigurationService gets its own unnamed mapping to the same class.
				containerRegistry.RegisterSingleton<IConfigurationService, UserConfigurationService>("UserConfigurationService");
				containerRegistry.RegisterSingleton<IUserConfigurationService, UserConfigurationService>();
				containerRegistry.RegisterSingleton<IExternalLicenceConfiguration, ExternalLicenceConfiguration>();
			}

			using (var actionTimer = new PerformanceMeterScope(_LicencingBaseModule_Initialize, "Stage 7"))
			{
				// Resolved eagerly because its result decides whether a second signature provider
				// is set up.
				powerToysValidator = UnityContainer.Resolve<IPowerToysValidator>();
				var signatureFormatterProviders = new List<ISignatureFormattersProvider>();
				if (powerToysValidator != null && powerToysValidator.IsValid())
				{
					// The container-controlled lifetime caches the instance built with the
					// secondary key, and that instance is added to the list before the mapping is
					// replaced.
					UnityContainer.RegisterType<ISignatureFormattersProvider, SignatureFormattersProvider>(new ContainerControlledLifetimeManager(), new InjectionConstructor(UnityContainer.Resolve<SecondarySignatureKeyProvider>()));
					signatureFormatterProviders.Add(UnityContainer.Resolve<ISignatureFormattersProvider>());
				}

				// Replaces the previous mapping, so later plain resolves of
				// ISignatureFormattersProvider, such as the decoder's, return the primary-key
				// provider. With a valid validator the list ends as [secondary, primary];
				// otherwise it is just [primary].
				UnityContainer.RegisterType<ISignatureFormattersProvider, SignatureFormattersProvider>(new ContainerControlledLifetimeManager(), new InjectionConstructor(UnityContainer.Resolve<PrimarySignatureKeyProvider>()));

				signatureFormatterProviders.Add(UnityContainer.Resolve<ISignatureFormattersProvider>());

				// Registered as an instance so the decoder factory receives this exact list.
				UnityContainer.RegisterInstance(signatureFormatterProviders);
				UnityContainer.RegisterFactory<IServiceAddressProvider>(ct => new ServiceAddressProvider(UnityContainer.Resolve<IConfigurationService>("UserConfigurationService")), new ContainerControlledLifetimeManager());
			}

			using (var actionTimer = new PerformanceMeterScope(_LicencingBaseModule_Initialize, "Stage 8"))
			{
				LocalLicenceContainer.RegisterType<IFunctionalitiesService, FunctionalitiesService>(new ContainerControlledLifetimeManager());
				ExternalLicenceContainer.RegisterType<IFunctionalitiesService, FunctionalitiesService>(new ContainerControlledLifetimeManager());
				UnityContainer.RegisterFactory<IFunctionalitiesService>(
						c => new ProxyFunctionalitiesService(LocalLicenceContainer.Resolve<IFunctionalitiesService>(), ExternalLicenceContainer.Resolve<IFunctionalitiesService>(), c.Resolve<IExternalLicenceConfiguration>()),
						new ContainerControlledLifetimeManager());
			}

			using (var actionTimer = new PerformanceMeterScope(_LicencingBaseModule_Initialize, "Stage 9"))
			{
				containerRegistry.RegisterSingleton<IFunctionalityPermissionsRegistry, FunctionalityPermissionsRegistry>();
				// Prism's plain Register is transient, so each resolve yields a new permissions
				// provider, unlike the singleton registry above it.
				containerRegistry.Register<IFunctionalityPermissionsProvider, FunctionalityPermissionsProvider>();
				LocalLicenceContainer.RegisterSingleton<IFunctionalitiesUseManager, FunctionalitiesUseManager>();
				ExternalLicenceContainer.RegisterSingleton<IFunctionalitiesUseManager, FunctionalitiesUseManager>();
				UnityContainer.RegisterFactory<IFunctionalitiesUseManager>(ct => new ProxyFunctionalitiesUseManager(LocalLicenceContainer.Resolve<IFunctionalitiesUseManager>(), ExternalLicenceContainer.Resolve<IFunctionalitiesUseManager>(), UnityContainer.Resolve<IExternalLicenceConfiguration>()),
						new ContainerControlledLifetimeManager());
			}

			using (new PerformanceMeterScope(_LicencingBaseModule_Initialize, "Stage 10"))
			{
				containerRegistry.RegisterSingleton<ICryptographyKeyProvider, SymmetricAlgorithmKeyProvider>();
				// ResolvedParameter selects the constructor that takes one
				// ICryptographyKeyProvider and fills it from the container when the service is
				// first built.
				UnityContainer.RegisterType<ICryptographyService, SymmetricCryptographyService>(new ContainerControlledLifetimeManager(), new InjectionConstructor(new ResolvedParameter<ICryptographyKeyProvider>()));
				containerRegistry.RegisterSingleton<ILicenceToRegisterValidator, LicenceToRegisterValidator>();
				containerRegistry.RegisterSingleton<ISwitchToDemoLicenceTool, SwitchToDemoLicenceTool>();
				containerRegistry.RegisterSingleton<ITargetIdGenerator, TargetIdGenerator>();
			}
		}

		/// <summary>
		/// Must run first in RegisterTypes, because every later step uses the three containers it
		/// stores.
		/// </summary>
		private void CreateLocalAndExternalContainer(IContainerRegistry containerRegistry)
		{
			UnityContainer = containerRegistry.GetContainer();
			LocalLicenceContainer = UnityContainer.CreateChildContainer();
			ExternalLicenceContainer = UnityContainer.CreateChildContainer();
		}

		/// <summary>
		/// Installs the data.
		/// </summary>
		public void InstallData()
		{
			// Uses the root container stored by RegisterTypes, so calling this method before
			// registration fails on a null field.
			var targentInfoProvider = UnityContainer.Resolve<ITargetInfoProvider>();
			var targetIdGenerator = UnityContainer.Resolve<ITargetIdGenerator>();
			// A target identity is created only the first time; an existing one is kept, so
			// repeated calls do not change the id.
			if (targentInfoProvider.GetTargetInfo() == null)
			{
				var info = new TargetInfo()
				{
					TargetId = targetIdGenerator.GetNewTargetId(),
					TargetType = TargetType.ExternalTarget
				};
				targentInfoProvider.SetTargetInfo(info);
			}

			// Unlike the target info, the install date is overwritten with the local current time
			// on every call.
			UnityContainer.Resolve<ILicenceDateLogService>().SetInstallDate(DateTime.Now);
		}

		/// <summary>
		/// Notifies the module that the module has been initialized.
		/// </summary>
		/// <param name="containerProvider">The container provider.</param>
		public void OnInitialized(IContainerProvider containerProvider)
		{
		}
	}
}
