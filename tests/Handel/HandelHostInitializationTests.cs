using System;
using System.Collections.Generic;
using System.IO;
using HandelHost;
using PrilaDex.Common.Application.ViewModels.CardIndex;
using PrilaDex.Common.Interfaces;
using PrilaDex.Cyvetro.Handel.Core.Module.LifetimeCacheReset;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;
using Unity;
using Xunit;

namespace Backend.Tests.Handel
{
	/// <summary>
	/// The sales modules' initialization as examples/HandelHost drives it: the host's registrations, then
	/// each module of its catalog (RegisterTypes, OnInitialized), then PostInitialize through the modules
	/// container. Mono has no WPF: a step may stop only where WPF is needed, every other runs to its end.
	/// </summary>
	[Collection("sessions")]
	public class HandelHostInitializationTests
	{
		[Fact]
		public void SalesModulesInitializeUpToWhereWpfIsNeeded()
		{
			var container = new UnityContainerExtension();
			Host.RegisterTypes(container);
			var wpfStops = new List<string>();
			Action<string, Action> step = (name, run) =>
			{
				Exception e = Record.Exception(run);
				Assert.True(e == null || IsWpfMissing(e), name + ": " + e);
				if (e != null)
					wpfStops.Add(name);
			};

			foreach (IModuleInfo info in Host.CreateModuleCatalog().Modules)
			{
				IModule module = null;
				step(info.ModuleName, () => module = (IModule)container.Resolve(Type.GetType(info.ModuleType, true)));
				step(info.ModuleName + ".RegisterTypes", () => module.RegisterTypes(container));
				step(info.ModuleName + ".OnInitialized", () => module.OnInitialized(container));
			}
			foreach (IPostInitializableModule module in container.Resolve<IModulesContainer>().ResolveAll<IPostInitializableModule>())
				step(module.GetType().Name + ".PostInitialize", module.PostInitialize);

			// The core module's first line (the log-off reset over the host's log-in service) and the quick tag
			// choosers the metadata module's post-initialization adds under the card indexes' names.
			Assert.NotNull(container.Resolve<UserLogOffCacheReset>());
			Assert.True(container.GetContainer().IsRegistered<CardIndexSetTagViewModel>("Products"));
			Assert.True(container.GetContainer().IsRegistered<CardIndexSetTagViewModel>("OwnOrder"));
			Assert.Equal(new[]
			{
				"HandelCoreModule.RegisterTypes", "HandelCoreModule.OnInitialized", "HandelMetadataModule.OnInitialized",
				"eArchiveModule.OnInitialized", "HandelCoreModule.PostInitialize",
			}, wpfStops);
		}

		private static bool IsWpfMissing(Exception e)
		{
			for (; e != null; e = e.InnerException)
			{
				if (e is FileNotFoundException || e is TypeLoadException)
					return e.Message.Contains("PresentationFramework") || e.Message.Contains("PresentationCore");
			}
			return false;
		}
	}
}
