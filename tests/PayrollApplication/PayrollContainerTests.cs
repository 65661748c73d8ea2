using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.CMNLibs.Module;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using PrilaDex.Payroll.Application;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Prism.Unity;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Backend.Tests.PayrollApplication
{
	/// <summary>
	/// The payroll container as PrilaDex.Payroll.Application's KDBootstrapper builds it (its catalog, container and modules;
	/// no WPF Application is started): every registration can be built but those that need WPF.
	/// Under Mono a type that names WPF cannot be loaded, and a module that cannot be built for it
	/// registers nothing: a registration that lacks a contract of that module's part (PrilaDex.Users
	/// for the users module) is counted as WPF's too. CMNLibsModule (whose constructor takes the WPF shell navigator)
	/// is stood in for by what its OnInitialized does: the session is opened in its place among the modules.
	/// </summary>
	[Collection("sessions")]
	public class PayrollContainerTests : IDisposable
	{
		public void Dispose() => PayrollInstanceTests.ResetLocators();

		class Bootstrapper : KDBootstrapper
		{
			public readonly List<string> Failures = new List<string>();
			public readonly List<Assembly> WpfModules = new List<Assembly>();
			public ICMNLibs CmnLibs;

			/// <summary>CMNLibsModule.OnInitialized: the CMNLibs singleton opens the session.</summary>
			public void OpenSession()
			{
				IUnityContainer container = Container.GetContainer();
				CommonRegistration.RegisterTypeWithOurPolicy<ICMNLibs, CMNLibs_MSSQL>(container, new ContainerControlledLifetimeManager());
				CmnLibs = container.Resolve<ICMNLibs>();
				CmnLibs.OpenSession();
			}

			// Region adapters are WPF controls; no shell or splash is shown.
			protected override void ConfigureRegionAdapterMappings(RegionAdapterMappings regionAdapterMappings)
			{
			}

			protected override void OnInitialized()
			{
			}

			/// <summary>Each module is initialized on its own: one that needs WPF does not stop the others.</summary>
			protected override void RegisterRequiredTypes(IContainerRegistry containerRegistry)
			{
				base.RegisterRequiredTypes(containerRegistry);
				containerRegistry.RegisterInstance<IModuleInitializer>(new Initializer(this, new ModuleInitializer((IContainerExtension)containerRegistry)));
			}

			/// <summary>The payroll's steps after the modules start with the shell navigator, which is WPF's.</summary>
			protected override void InitializeModules()
			{
				try
				{
					base.InitializeModules();
				}
				catch (Exception e) when (LoadFailure(e))
				{
				}
			}
		}

		class Initializer : IModuleInitializer
		{
			readonly Bootstrapper bootstrapper;
			readonly IModuleInitializer inner;

			public Initializer(Bootstrapper bootstrapper, IModuleInitializer inner)
			{
				this.bootstrapper = bootstrapper;
				this.inner = inner;
			}

			public void Initialize(IModuleInfo moduleInfo)
			{
				try
				{
					inner.Initialize(moduleInfo);
				}
				catch (Exception e) when (LoadFailure(e) && moduleInfo.ModuleName == nameof(CMNLibsModule))
				{
					bootstrapper.OpenSession();
				}
				catch (Exception e) when (LoadFailure(e))
				{
					bootstrapper.WpfModules.Add(Assembly.Load(new AssemblyName(moduleInfo.ModuleType.Substring(moduleInfo.ModuleType.IndexOf(',') + 1).Trim())));
				}
				catch (Exception e)
				{
					bootstrapper.Failures.Add(moduleInfo.ModuleName + ": " + Cause(e).Message);
				}
			}
		}

		/// <summary>Mono has no WPF: what names it cannot be loaded.</summary>
		static bool LoadFailure(Exception e)
		{
			for (; e != null; e = e.InnerException)
				if (e is TypeLoadException || e is FileNotFoundException || e is BadImageFormatException || e is MissingMemberException)
					return true;
			return false;
		}

		/// <summary>Unity's innermost message: the type it could not build.</summary>
		static Exception Cause(Exception e)
		{
			while (e.InnerException != null && e.InnerException.GetType().Name != "InvalidRegistrationException")
				e = e.InnerException;
			return e;
		}

		/// <summary>The part a type or module belongs to: the first two parts of its assembly's name (PrilaDex.Users).</summary>
		static string Family(Assembly assembly)
		{
			return string.Join(".", assembly.GetName().Name.Split('.').Take(2));
		}

		[Fact]
		public void EveryRegistrationIsBuiltButThoseThatNeedWpf()
		{
			var bootstrapper = new Bootstrapper();
			bootstrapper.Run();
			IUnityContainer container = bootstrapper.Container.GetContainer();
			var failures = new List<string>(bootstrapper.Failures);
			try
			{
				Assert.NotNull(bootstrapper.CmnLibs);
				foreach (var registration in container.Registrations.Where(r => !r.RegisteredType.ContainsGenericParameters).ToList())
				{
					try
					{
						container.Resolve(registration.RegisteredType, registration.Name);
					}
					catch (Exception e)
					{
						if (LoadFailure(e))
							continue;
						string message = Cause(e).Message;
						const string noConstructor = "No public constructor is available for type ";
						int at = message.IndexOf(noConstructor);
						Type missing = at < 0 ? null : AppDomain.CurrentDomain.GetAssemblies()
							.Select(a => a.GetType(message.Substring(at + noConstructor.Length).TrimEnd('.', ' ', '\r'), false)).FirstOrDefault(t => t != null);
						if (missing == null || !bootstrapper.WpfModules.Any(m => Family(m) == Family(missing.Assembly)))
							failures.Add(registration.RegisteredType.FullName + ": " + message);
					}
				}
			}
			finally
			{
				bootstrapper.Container.Resolve<IModulesExtender>().DeinitializeModules();
				bootstrapper.CmnLibs?.CloseSession();
			}

			Assert.True(failures.Count == 0, string.Join("\n", failures));
		}
	}
}
