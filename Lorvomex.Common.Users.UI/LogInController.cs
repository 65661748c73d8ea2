using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Users.UI
{
	/// <summary>
	/// Logs a user on from the login window: the user's login and password are checked and the user
	/// logged on in the current session by FLoginService.AuthenticateUser. Login answers whether the
	/// window was confirmed (a logon was tried): false when the user closed it. A logon that failed
	/// is shown to the user; the caller tells by FLoginService.IsAnyUserLoggedIn whether someone is
	/// logged on (the login module then offers to try again).
	/// </summary>
	public class LogInController
	{
		/// <summary>
		/// The firm group the logon is recorded under, as the company opening logs its user on.
		/// </summary>
		private const string FirmGroup = "Grupa firm";

		/// <summary>
		/// Shows the login window and logs the user on. With openCompany the callers (the company
		/// module's "open company", the change of user) open a company after the logon; the company
		/// is opened by Lorvomex.Common.Subjects (FCompany), which this part does not reach yet.
		/// </summary>
		public bool Login(bool openCompany)
		{
			using (LogInForm form = new LogInForm())
			{
				if (form.ShowDialog() != DialogResult.OK)
					return false;

				IResult result = FLoginService.AuthenticateUser(FirmGroup, form.UserName, false, new CUserPassword(form.Password), true);
				if (result.Error)
					UserInteraction.ShowResult("Logowanie użytkownika", result);
				return true;
			}
		}

		/// <summary>
		/// The login window: login and password, OK and Cancel.
		/// </summary>
		private sealed class LogInForm : DaltedorForm
		{
			private readonly TextBox userBox = new TextBox();
			private readonly TextBox passwordBox = new TextBox { UseSystemPasswordChar = true };

			public LogInForm()
			{
				Text = "Logowanie użytkownika";
				FormBorderStyle = FormBorderStyle.FixedDialog;
				StartPosition = FormStartPosition.CenterScreen;
				MinimizeBox = false;
				MaximizeBox = false;
				ClientSize = new System.Drawing.Size(320, 130);

				Controls.Add(new Label { Text = "Użytkownik:", Left = 12, Top = 15, Width = 90 });
				userBox.SetBounds(110, 12, 195, 20);
				Controls.Add(userBox);
				Controls.Add(new Label { Text = "Hasło:", Left = 12, Top = 47, Width = 90 });
				passwordBox.SetBounds(110, 44, 195, 20);
				Controls.Add(passwordBox);

				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				ok.SetBounds(149, 90, 75, 25);
				Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
				cancel.SetBounds(230, 90, 75, 25);
				Controls.Add(ok);
				Controls.Add(cancel);
				AcceptButton = ok;
				CancelButton = cancel;
			}

			public string UserName { get { return userBox.Text; } }
			public string Password { get { return passwordBox.Text; } }
		}
	}
}
