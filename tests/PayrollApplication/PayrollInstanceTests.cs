using System;
using System.Linq;
using System.Reflection;
using Cyvetro.Modules.X3Services;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Modules.Login;
using PrilaDex.App.Interfaces;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.CMNLibs.Module;
using PrilaDex.Common.Application;
using PrilaDex.Common.Interfaces;
using PrilaDex.Payroll.Application;
using Prism.Ioc;
using Prism.Unity;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Backend.Tests.PayrollApplication
{
	/// <summary>
	/// The payroll start as PrilaDex.Payroll.Application's KDBootstrapper builds it, without WPF: its container, then what CMNLibsModule
	/// (whose constructor takes the WPF shell navigator) and KDBootstrapper.InitializeModules do with it.
	/// </summary>
	[Collection("sessions")]
	public class PayrollInstanceTests : IDisposable
	{
		/// <summary>
		/// The bootstrapper sets the process' shared service locator and Prism's container, which switch every later
		/// session to online licencing: the tests after these start without them.
		/// </summary>
		internal static void ResetLocators()
		{
			typeof(FServiceLocator).GetField("sharedServiceLocator", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			ContainerLocator.ResetContainer();
		}

		public void Dispose() => ResetLocators();

		/// <summary>The bootstrapper's container; no region adapters (WPF controls), no catalog modules, no splash.</summary>
		class Payroll : KDBootstrapper
		{
			protected override void ConfigureRegionAdapterMappings(Prism.Regions.RegionAdapterMappings regionAdapterMappings) { }
			protected override void InitializeModules() { }
			protected override void OnInitialized() { }

			ICMNLibs cmnLibs;

			/// <summary>Run, CMNLibsModule.OnInitialized (the session), KDBootstrapper.InitializeModules' handler of the CMN list.</summary>
			public IUnityContainer Start()
			{
				Run();
				IUnityContainer container = Container.GetContainer();
				CommonRegistration.RegisterTypeWithOurPolicy<ICMNLibs, CMNLibs_MSSQL>(container, new ContainerControlledLifetimeManager());
				cmnLibs = container.Resolve<ICMNLibs>();
				cmnLibs.OpenSession();
				cmnLibs.AssemblyNamesListToLoadCompleting += OnAssemblyNamesListToLoad;
				return container;
			}

			/// <summary>CMNLibsModule.PostInitialize: the instance of the payroll's business line.</summary>
			public void EnterInstance()
			{
				cmnLibs.EnterInstance(Container.GetContainer().Resolve<IBusinessLine>().Line);
			}

			/// <summary>CMNLibsModule.Deinitialize.</summary>
			public void Close()
			{
				cmnLibs.ExitInstance();
				cmnLibs.CloseSession();
			}
		}

		[Fact]
		public void EnterInstanceLoadsThePayrollModuleList()
		{
			var payroll = new Payroll();
			payroll.Start();
			try
			{
				payroll.EnterInstance();
				Assert.Equal(ApplicationState.Loaded, FApplication.State);
				IModule[] modules;
				Assert.True(FModules.GetModules(out modules).Success);
				Assert.Single(modules.OfType<X3ServicesModule>());
				Assert.All(modules, m => Assert.Equal(ModuleState.Initialized, m.Controller.State));
			}
			finally
			{
				payroll.Close();
				// The list's login module leaves its LoginRequired handler on FLoginService's process-wide event when
				// it is unloaded: take it off, as LoginModuleTests does, so later tests needing a user get no login window.
				EventHandler<EventArgs> handlers = (EventHandler<EventArgs>)typeof(FLoginService).GetField("loginRequiredHandlers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				if (handlers != null)
					foreach (EventHandler<EventArgs> handler in handlers.GetInvocationList().Cast<EventHandler<EventArgs>>().Where(h => h.Target is LoginModule))
						FLoginService.LoginRequired -= handler;
			}
		}

		class SilentPlugin : IExceptionHandlerPlugin
		{
			public static Exception Handled;
			public bool ShowMessage => false;
			public bool CanHandle(Exception exception) => true;
			public void Handle(Exception exception) => Handled = exception;
		}

		[Fact]
		public void ExceptionHandlerHandsTheExceptionToTheNamedPlugins()
		{
			var payroll = new Payroll();
			IUnityContainer container = payroll.Start();
			try
			{
				// A module adds its plug-in under a name; the handler takes every named one.
				container.RegisterType<IExceptionHandlerPlugin, SilentPlugin>("silent");
				var exception = new InvalidOperationException();
				container.Resolve<IExceptionHandler>().HandleException(exception);
				Assert.Same(exception, SilentPlugin.Handled);
			}
			finally
			{
				payroll.Close();
			}
		}
	}
}
