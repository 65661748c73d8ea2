using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using Lorvomex.Modules.Login;
using Backend.Tests.UI;
using Xunit;

namespace Backend.Tests.Login
{
	/// <summary>
	/// The login module (Lorvomex.Modules.Login) comes in through the program's loader: the instance is entered with a list
	/// naming "Lorvomex.Modules.Login", FModules loads and initializes the module, and from then on code
	/// that needs a user while nobody is logged on gets the module's login window.
	/// </summary>
	[Collection("sessions")]
	public class LoginModuleTests
	{
		[Fact]
		public void LoadedLoginModuleAsksForTheUserWhenOneIsNeeded()
		{
			const string sessionId = "login-module";
			string tail = ", Version = " + EVRIVIKUtility.GetCoreVersion() + ", Culture = neutral, PublicKeytoken = 94f0c0fc2739de1f";
			List<IModuleToLoad> toLoad = new List<IModuleToLoad>
			{
				new CModuleToLoad(new AssemblyName("Lorvomex.Modules.Login" + tail), true),
				CModuleToLoad.SuppressLoadingCommonDataModule
			};
			ModulesListToLoadCompletingEventHandler list = (out IEnumerable<IModuleToLoad> modules) => modules = toLoad;

			string tag;
			Ui.Ok(FCommonServer.OpenSession(sessionId, false, out tag));
			FModules.ModulesListToLoadCompleting += list;
			bool entered = false;
			try
			{
				Ui.Ok(FApplication.EnterInstance("LoginTest"));
				entered = true;
				IModule[] loaded;
				Ui.Ok(FModules.GetModules(out loaded));
				LoginModule login = Assert.IsType<LoginModule>(Assert.Single(loaded, m => m is LoginModule));
				Assert.Equal(ModuleState.Initialized, login.Controller.State);

				// Nobody is logged on: asking for the user brings up the login window; the user closes it.
				string shown = null;
				Timer answer = new Timer { Interval = 50 };
				answer.Tick += (s, e) =>
				{
					Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
					if (form == null)
						return;
					answer.Stop();
					shown = form.Text;
					Assert.Equal(2, Ui.All<TextBox>(form).Count());
					((IButtonControl)Ui.All<Button>(form).Single(b => b.Text == "Anuluj")).PerformClick();
				};
				answer.Start();
				IResult result = FLoginService.GetAuthenticatedUser();
				answer.Stop();
				answer.Dispose();

				Assert.Equal("Logowanie użytkownika", shown);
				Assert.True(result.Error);
				Assert.False(FLoginService.IsAnyUserLoggedIn());
			}
			finally
			{
				FModules.ModulesListToLoadCompleting -= list;
				if (entered)
					Ui.Ok(FApplication.ExitInstance());
				// The module leaves its LoginRequired handler on FLoginService's process-wide event when
				// it is unloaded: take it off, so that later tests needing a user get no login window.
				FieldInfo field = typeof(FLoginService).GetField("loginRequiredHandlers", BindingFlags.NonPublic | BindingFlags.Static);
				EventHandler<EventArgs> handlers = (EventHandler<EventArgs>)field.GetValue(null);
				if (handlers != null)
					foreach (EventHandler<EventArgs> handler in handlers.GetInvocationList().Cast<EventHandler<EventArgs>>().Where(h => h.Target is LoginModule))
						FLoginService.LoginRequired -= handler;
				Ui.Ok(FCommonServer.CloseSession(sessionId, tag));
			}
		}
	}
}
