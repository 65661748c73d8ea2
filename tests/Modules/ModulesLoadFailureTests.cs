/*
 * Runs FApplication.EnterInstance inside an opened session, with the module list supplied through
 * the ModulesListToLoadCompleting event, then checks which modules FModules holds. Each test adds
 * its handlers after opening the session, and removes them and closes the session in finally
 * blocks. This way later tests in the sessions collection start from the same state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Modules.Conflicts;
using Lorvomex.Modules.ModulesManager;
using Backend.Tests.UI;
using Xunit;

namespace Backend.Tests.Modules
{
	/// <summary>
	/// FModules' part in EnterInstance: a failed start leaves no module loaded, and the modules manager answers for
	/// the external modules of the start list.
	/// </summary>
	[Collection("sessions")]
	public class ModulesLoadFailureTests
	{
		/// <summary>
		/// Appended to a bare assembly name, this gives the full name with the core version, the
		/// neutral culture and a fixed public key token.
		/// </summary>
		static readonly string CoreTail = ", Version = " + EVRIVIKUtility.GetCoreVersion() + ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";

		[Fact]
		public void ARequiredModuleThatCannotBeLoadedLeavesNoModuleLoadedAndTheInstanceCanBeEnteredAgain()
		{
			// The second entry names an assembly that cannot be loaded. The marker entry keeps
			// EnterInstance from adding the CommonData module.
			List<IModuleToLoad> toLoad = new List<IModuleToLoad>
			{
				new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Conflicts" + CoreTail), true),
				new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Missing" + CoreTail), true),
				CModuleToLoad.SuppressLoadingCommonDataModule
			};
			ModulesListToLoadCompletingEventHandler list = (out IEnumerable<IModuleToLoad> modules) => modules = toLoad;
			string tag;
			Ui.Ok(FCommonServer.OpenSession("mods-failed-start", false, out tag));
			FModules.ModulesListToLoadCompleting += list;
			try
			{
				// EnterInstance reports an error, and afterwards FModules holds no modules at all,
				// not even Conflicts, which could load.
				Assert.True(FApplication.EnterInstance("ModulesTest").Error);
				IModule[] loaded;
				Ui.Ok(FModules.GetModules(out loaded));
				Assert.Empty(loaded);

				// Removing the failing entry from the same list the handler returns lets the next
				// EnterInstance load Conflicts.
				toLoad.RemoveAt(1);
				Ui.Ok(FApplication.EnterInstance("ModulesTest"));
				Ui.Ok(FModules.GetModules(out loaded));
				Assert.Contains(loaded, m => m is ConflictsModule);
				Ui.Ok(FApplication.ExitInstance());
			}
			finally
			{
				FModules.ModulesListToLoadCompleting -= list;
				Ui.Ok(FCommonServer.CloseSession("mods-failed-start", tag));
			}
		}

		[Fact]
		public void TheModulesManagerKeepsOutARefusedExternalModuleOfTheStartList()
		{
			CModuleToLoad refused = new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Conflicts" + CoreTail), false, true);
			List<IModuleToLoad> toLoad = new List<IModuleToLoad> { refused, CModuleToLoad.SuppressLoadingCommonDataModule };
			ModulesListToLoadCompletingEventHandler list = (out IEnumerable<IModuleToLoad> modules) => modules = toLoad;
			// The user's saved decision (kept by the manager per assembly) refuses the module.
			ResultEventHandler<EventArgs> decided = (sender, args) =>
			{
				ExternalModulesEntity decisions = new ExternalModulesEntity();
				// Setting true under the assembly's full name records the refusal in the
				// user-scope config entity. The handler runs on EnteringInstance, so the decision
				// is in place before the list loads.
				decisions[refused.AssemblyName.FullName] = true;
				return FConfig.DefineEntity("EXT_MODULES_ENTITY_NAME", decisions, ConfigEntryScope.User);
			};
			string tag;
			Ui.Ok(FCommonServer.OpenSession("mods-start-external", false, out tag));
			FModules.ModulesListToLoadCompleting += list;
			FApplication.EnteringInstance += decided;
			try
			{
				Ui.Ok(FApplication.EnterInstance("ModulesTest"));
				IModule[] loaded;
				Ui.Ok(FModules.GetModules(out loaded));
				Assert.Contains(loaded, m => m is ModuleManager);
				Assert.DoesNotContain(loaded, m => m is ConflictsModule);
				// The modules manager is loaded, the refused module is kept out, and a warning
				// naming the refused assembly goes into its WarningList.
				Assert.Contains(refused.WarningList, w => w.Contains("Lorvomex.Modules.Conflicts"));
				Ui.Ok(FApplication.ExitInstance());
			}
			finally
			{
				FApplication.EnteringInstance -= decided;
				FModules.ModulesListToLoadCompleting -= list;
				Ui.Ok(FCommonServer.CloseSession("mods-start-external", tag));
			}
		}
	}
}
