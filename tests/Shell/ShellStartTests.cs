/*
 * Runs the shell's start steps against a real session. A helper opens a session, hooks the shell
 * program's private module-list handler onto the module loader, enters an instance and runs a
 * check, then undoes each step in reverse order. The checks cover the loaded module list, a log-in
 * that opens a configured company as far as the database plugin, and a menu action reaching the
 * service container after the shell's own OpenSession.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Common.Users.UI;
using Lorvomex.Modules.Administration;
using Lorvomex.Modules.Login;
using Backend.Tests.UI;
using Xunit;

namespace Backend.Tests.Shell
{
	/// <summary>
	/// The CMN program's start (Lorvomex.Shell): its module list, the company opened from the log-in window, and the
	/// session's container that the modules' FServiceLocator.GetInstance resolves from.
	/// </summary>
	[Collection("sessions")]
	public class ShellStartTests
	{
		/// <summary>
		/// Loads the shell type by its assembly-qualified name and throws if it cannot be found, so
		/// this class cannot be used without the shell assembly.
		/// </summary>
		static readonly Type Program = Type.GetType("Lorvomex.Shell.Program, Lorvomex.Shell", true);

		/// <summary>Enters an instance with the shell's module list, runs the check and leaves.</summary>
		static void WithShellInstance(string sessionId, Action check)
		{
			// Binds the private static ModulesToLoad method as the list handler; CreateDelegate
			// throws if its signature does not match the delegate type.
			ModulesListToLoadCompletingEventHandler list = (ModulesListToLoadCompletingEventHandler)Delegate.CreateDelegate(
				typeof(ModulesListToLoadCompletingEventHandler), Program.GetMethod("ModulesToLoad", BindingFlags.NonPublic | BindingFlags.Static));
			string tag;
			Ui.Ok(FCommonServer.OpenSession(sessionId, false, out tag));
			// The handler is attached after the session opens and before the instance is entered,
			// so the instance's module list is completed by the shell's handler.
			FModules.ModulesListToLoadCompleting += list;
			try
			{
				Ui.Ok(FApplication.EnterInstance("ShellTest", "ShellTest"));
				try
				{
					check();
				}
				finally
				{
					// Leaving the instance has its own finally, so the outer finally still
					// detaches the handler and closes the session if the check throws.
					Ui.Ok(FApplication.ExitInstance());
				}
			}
			finally
			{
				// Detaching the handler first means no later instance in another test gets the
				// shell's list.
				FModules.ModulesListToLoadCompleting -= list;
				// The login module leaves its LoginRequired handler on the process-wide event (as LoginModuleTests says).
				EventHandler<EventArgs> handlers = (EventHandler<EventArgs>)typeof(FLoginService).GetField("loginRequiredHandlers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				if (handlers != null)
					foreach (EventHandler<EventArgs> handler in handlers.GetInvocationList().Cast<EventHandler<EventArgs>>().Where(h => h.Target is LoginModule))
						FLoginService.LoginRequired -= handler;
				Ui.Ok(FCommonServer.CloseSession(sessionId, tag));
			}
		}

		[Fact]
		public void TheShellsListRegistersTheSystemVersions()
		{
			WithShellInstance("shell-list", () =>
			{
				// Opening a company reads the system version (it stopped at "Brak zarejestrowanej wersji systemu").
				Assert.NotNull(FModulesVersions.SystemVersion);
				IModule[] modules;
				Ui.Ok(FModules.GetModules(out modules));
				Assert.Contains(modules, m => m.GetType().FullName == "Lorvomex.Modules.About.AboutModule");
				Assert.Contains(modules, m => m is AdminModule);
			});
		}

		[Fact]
		public void OpeningTheCompanyChosenInTheLogInWindowReachesThePluginsConnection()
		{
			WithShellInstance("shell-open", () =>
			{
				// A company entry pointing at this server and database is added to the main
				// plugin's configured databases, and the finally removes it again.
				CConfiguredDatabaseInfo company = new CConfiguredDatabaseInfo("localhost", "FIRMA_TEST", "Firma testowa");
				DALPluginParameterHolderList parameters;
				Ui.Ok(FDALPlugin.GetMainPluginCurrentParameters(out parameters));
				parameters = new DALPluginParameterHolderList(parameters);
				parameters.HoldOnStringValue("SQLServer", company.ServerName);
				parameters.HoldOnStringValue("Database", company.DatabaseName);
				Ui.Ok(FDALPlugin.AddParametersToMainPluginConfiguredDatabases(company, parameters));

				IResult shown = null;
				// Captures the result the log-in would show the user and answers OK, so no message
				// box blocks the test.
				UserInteractionResultHandler showResult = (owner, message, title, interactions, type, def, result, subs, subCount, inner, innerCount) =>
				{
					shown = result;
					return InteractionResult.OK;
				};
				string offered = null;
				// A WinForms timer polls every 50 ms on the UI thread while Login runs its modal
				// window. On the first visible modal form it stops, records the company offered in
				// the combo box, fills in the first text box and presses OK.
				Timer answer = new Timer { Interval = 50 };
				answer.Tick += (s, e) =>
				{
					Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
					if (form == null)
						return;
					answer.Stop();
					offered = Ui.Find<ComboBox>(form).Text;
					Ui.All<TextBox>(form).First().Text = "Admin";
					((IButtonControl)Ui.All<Button>(form).Single(b => b.Text == "OK")).PerformClick();
				};
				UserInteraction.ShowResultHandler += showResult;
				try
				{
					answer.Start();
					// Login returns true here even though the connection fails; the failure shows
					// only in the captured result.
					Assert.True(new LogInController().Login(true));
				}
				finally
				{
					answer.Stop();
					answer.Dispose();
					UserInteraction.ShowResultHandler -= showResult;
					Ui.Ok(FDALPlugin.RemoveConfiguredDatabaseFromMainPlugin(company));
				}

				// The company is opened up to the SQL Server plugin, which cannot connect here.
				Assert.Equal("Firma testowa", offered);
				Assert.NotNull(shown);
				Assert.NotEmpty(shown.GetErrors<DALPluginNotInitializedException>(true));
				Assert.Equal(ApplicationState.Loaded, FApplication.State);
			});
		}

		[Fact]
		public void TheShellsSessionResolvesTheModulesServicesThroughItsContainer()
		{
			// The shared locator's value is saved here and restored in the finally, so later tests
			// get back the locator they had before.
			FieldInfo shared = typeof(FServiceLocator).GetField("sharedServiceLocator", BindingFlags.NonPublic | BindingFlags.Static);
			object before = shared.GetValue(null);
			// OpenSession has one out parameter, the session tag. Reflection writes it back into
			// args[0], which the finally passes to CloseSession.
			object[] args = { null };
			Ui.Ok((IResult)Program.GetMethod("OpenSession", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args));
			IResult shown = null;
			UserInteractionResultHandler showResult = (owner, message, title, interactions, type, def, result, subs, subCount, inner, innerCount) =>
			{
				shown = result;
				return InteractionResult.OK;
			};
			UserInteraction.ShowResultHandler += showResult;
			try
			{
				// "Napraw użytkowników bazy danych": the container is asked for the service (no module here registers
				// it), where there was a NullReferenceException.
				typeof(AdminModule).GetMethod("Menu_FixDBUsersDefaultLanguage", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(new AdminModule(), new object[] { null, EventArgs.Empty });
				Assert.NotNull(shown);
				Assert.Empty(shown.GetErrors<NullReferenceException>(true));
				// The text of the result must name the service interface the container was asked
				// for.
				Assert.Contains("IDatabaseUsersDefaultLanguageSettingsCMN", shown.ToString());
			}
			finally
			{
				UserInteraction.ShowResultHandler -= showResult;
				shared.SetValue(null, before);
				Ui.Ok(FCommonServer.CloseSession("Lorvomex.Shell", (string)args[0]));
			}
		}
	}
}
