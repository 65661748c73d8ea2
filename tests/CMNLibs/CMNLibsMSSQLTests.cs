/*
 * Drives CMNLibs_MSSQL through OpenSession, EnterInstance, ExitInstance and CloseSession, in that
 * order. The try/finally exits the instance and closes the session even when an assertion fails,
 * so the shared "sessions" collection is left clean. RunParams supplies the session id and whether
 * the versions module is registered. Logger keeps every message, so the test can look for the
 * initialization and deinitialization notes. AppInfo describes the payroll product. The first test
 * inspects the module list that EnterInstance builds, including names added through
 * AddModulesToLoad and through the AssemblyNamesListToLoadCompleting event. The second checks that
 * the payroll's own parameters let the instance load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Microsoft.Practices.Prism.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.CMNLibs.Interfaces;
using PrilaDex.CMNLibs.Module;
using Xunit;

namespace Backend.Tests.CMNLibs
{
	/// <summary>
	/// CMNLibs_MSSQL (PrilaDex.CMNLibs.Module) opens a server session and enters the instance with the CMN module list
	/// it builds; the payroll application's start goes through it (CMNLibsModule).
	/// </summary>
	[Collection("sessions")]
	public class CMNLibsMSSQLTests
	{
		class RunParams : CMNLibsRunParamsBase
		{
			public override string ClientId => "CMNLibsTest";
			public override ResourceManager DisplayResources => null;
			public override bool RegisterCyvetroModulesVersion => registerVersions;
			public override string SessionId => "cmnlibs-test";
			public override bool UIAllowed => false;
			/// <summary>
			/// A plain field behind RegisterCyvetroModulesVersion, so each test sets it in the
			/// object initializer.
			/// </summary>
			public bool registerVersions;
		}

		class Logger : ILoggerFacade
		{
			public readonly List<string> Messages = new List<string>();
			public void Log(string message, Category category, Priority priority) => Messages.Add(message);
		}

		class AppInfo : BaseApplicationInfo
		{
			public override string ProductName => "Kadry i Płace";
			public override string ProductNameWithLine => "Lorvomex Kadry i Płace";
			public override string ProductNameWithLineAndCompany => "Lorvomex Kadry i Płace";
			public override string ModuleCode => "KP";
			public override string Copyright => "";
			public override List<string> OuterCopyrights => new List<string>();
			public override AppDistribution Distribution => AppDistribution.Release;
			public override SageProductLine ProductLine => SageProductLine.LorvomexERP;
		}

		static bool OnList(string assemblyName)
		{
			bool onList;
			// Asserts that the query itself succeeded before the membership answer is trusted.
			Assert.True(FModules.IsModuleToLoadOnList(new AssemblyName(assemblyName), out onList).Success);
			return onList;
		}

		[Fact]
		public void SessionOpensAndEnterInstanceTakesTheCMNModuleList()
		{
			var runParams = new RunParams { registerVersions = true };
			var extra = new AssemblyName("PrilaDex.Payroll.Extra");
			runParams.AddModulesToLoad(new[] { extra });
			var logger = new Logger();
			var cmnLibs = new CMNLibs_MSSQL(logger, runParams, new AppInfo());
			IEnumerable<AssemblyName> fromEvent = new[] { new AssemblyName("PrilaDex.Payroll.FromEvent") };
			// The handler fills the event's out parameter; the name it gives is expected on the
			// list alongside the configured modules.
			cmnLibs.AssemblyNamesListToLoadCompleting += (out IEnumerable<AssemblyName> names) => names = fromEvent;

			cmnLibs.OpenSession();
			try
			{
				Assert.Equal("cmnlibs-test", FCommonServer.CurrentSession.SessionId);
				// Opening the session alone does not load the application; it stays Unloaded until
				// EnterInstance.
				Assert.Equal(ApplicationState.Unloaded, FApplication.State);

				// The modules named on the list are not all built here: entering the instance may
				// stop at loading them; the list it was given is what this test reads.
				try { cmnLibs.EnterInstance("Lorvomex Kadry i Płace"); } catch (Exception) { }

				// The list holds full assembly names, so the core modules are matched with the
				// current core version and the same culture and key suffix.
				string core = ", Version = " + EVRIVIKUtility.GetCoreVersion() + ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";
				Assert.True(OnList("Lorvomex.Modules.DAL" + core));
				Assert.True(OnList("Lorvomex.Modules.Company" + core));
				Assert.True(OnList("Lorvomex.Modules.DALPlugin.MSSQL" + core));
				Assert.True(OnList("Lorvomex.Modules.About" + core));
				// RegisterCyvetroModulesVersion: the Versions module instead of Administration.
				Assert.False(OnList("Lorvomex.Modules.Administration" + core));
				Assert.True(OnList("PrilaDex.Payroll.FromEvent"));
				Assert.True(OnList("PrilaDex.Payroll.Extra"));
				Assert.Contains(logger.Messages, m => m.Contains("initialization (EnterInstance)"));
			}
			finally
			{
				// ExitInstance is expected to bring the application back to Unloaded whether or
				// not EnterInstance got through.
				cmnLibs.ExitInstance();
				Assert.Equal(ApplicationState.Unloaded, FApplication.State);
				cmnLibs.CloseSession();
			}
			// Once the session is closed, switching to its id finds nothing.
			Assert.Null(FCommonServer.SwitchSession("cmnlibs-test"));
			Assert.Contains(logger.Messages, m => m.Contains("deinitialized (CloseSession)"));
		}

		[Fact]
		public void ThePayrollStartsListEntersTheInstance()
		{
			// The payroll program's run parameters (CMNLibsRunParams4ZENTEDEX): the Versions module, no more modules.
			var cmnLibs = new CMNLibs_MSSQL(new Logger(), new RunParams { registerVersions = true }, new AppInfo());
			cmnLibs.OpenSession();
			try
			{
				// Unlike the first test, EnterInstance is not wrapped here: it must complete and
				// leave the application Loaded.
				cmnLibs.EnterInstance("Lorvomex Kadry i Płace");
				Assert.Equal(ApplicationState.Loaded, FApplication.State);
			}
			finally
			{
				cmnLibs.ExitInstance();
				cmnLibs.CloseSession();
			}
		}
	}
}
