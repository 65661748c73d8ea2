using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Users.UI
{
	/// <summary>
	/// Logs a user on from the login window: the user's login and password are checked and the user
	/// logged on in the current session by FLoginService.AuthenticateUser. Login answers whether the
	/// window was confirmed (a logon was tried): false when the user closed it. A logon that failed
	/// is shown to the user; the caller tells by FLoginService.IsAnyUserLoggedIn whether someone is
	/// logged on (the login module then offers to try again). With openCompany the window also
	/// offers the configured companies, and the chosen one is opened with the user's credentials.
	/// </summary>
	public class LogInController
	{
		/// <summary>
		/// The firm group the logon is recorded under, as the company opening logs its user on.
		/// </summary>
		private const string FirmGroup = "Grupa firm";

		/// <summary>
		/// Shows the login window and logs the user on. With openCompany (the company module's
		/// "open company", the change of user) the user also chooses one of the main DAL plugin's
		/// configured companies, and FCompany.OpenCompany opens it: the database is opened, and the
		/// firm's logon (FApplication.FirmLogOn) logs the user on with the credentials given here.
		/// </summary>
		public bool Login(bool openCompany)
		{
			IList<IConfiguredDatabaseInfo> companies = null;
			if (openCompany)
			{
				IResult list = FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out companies);
				if (list.Error)
				{
					UserInteraction.ShowResult("Otwieranie firmy", list);
					return false;
				}
			}

			using (LogInForm form = new LogInForm(openCompany ? companies ?? new IConfiguredDatabaseInfo[0] : null))
			{
				if (form.ShowDialog() != DialogResult.OK)
					return false;

				IResult result = openCompany
					? FCompany.OpenCompany(form.Company, CIdentifier.Empty, form.UserName, false, new CUserPassword(form.Password))
					: FLoginService.AuthenticateUser(FirmGroup, form.UserName, false, new CUserPassword(form.Password), true);
				if (result.Error)
					UserInteraction.ShowResult(openCompany ? "Otwieranie firmy" : "Logowanie użytkownika", result);
				return true;
			}
		}

		/// <summary>
		/// The login window: the company (when companies are given; OK needs one chosen), login and
		/// password, OK and Cancel.
		/// </summary>
		private sealed class LogInForm : DaltedorForm
		{
			private readonly ComboBox companyBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "FirmName" };
			private readonly TextBox userBox = new TextBox();
			private readonly TextBox passwordBox = new TextBox { UseSystemPasswordChar = true };

			public LogInForm(IList<IConfiguredDatabaseInfo> companies)
			{
				int top = companies != null ? 32 : 0;
				Text = companies != null ? "Otwieranie firmy" : "Logowanie użytkownika";
				FormBorderStyle = FormBorderStyle.FixedDialog;
				StartPosition = FormStartPosition.CenterScreen;
				MinimizeBox = false;
				MaximizeBox = false;
				ClientSize = new System.Drawing.Size(320, 130 + top);

				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
				if (companies != null)
				{
					Controls.Add(new Label { Text = "Firma:", Left = 12, Top = 15, Width = 90 });
					companyBox.SetBounds(110, 12, 195, 20);
					foreach (IConfiguredDatabaseInfo company in companies)
						companyBox.Items.Add(company);
					if (companyBox.Items.Count > 0)
						companyBox.SelectedIndex = 0;
					ok.Enabled = companyBox.SelectedItem != null;
					Controls.Add(companyBox);
				}
				Controls.Add(new Label { Text = "Użytkownik:", Left = 12, Top = 15 + top, Width = 90 });
				userBox.SetBounds(110, 12 + top, 195, 20);
				Controls.Add(userBox);
				Controls.Add(new Label { Text = "Hasło:", Left = 12, Top = 47 + top, Width = 90 });
				passwordBox.SetBounds(110, 44 + top, 195, 20);
				Controls.Add(passwordBox);

				ok.SetBounds(149, 90 + top, 75, 25);
				Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
				cancel.SetBounds(230, 90 + top, 75, 25);
				Controls.Add(ok);
				Controls.Add(cancel);
				AcceptButton = ok;
				CancelButton = cancel;
			}

			public IConfiguredDatabaseInfo Company { get { return companyBox.SelectedItem as IConfiguredDatabaseInfo; } }
			public string UserName { get { return userBox.Text; } }
			public string Password { get { return passwordBox.Text; } }
		}
	}
}
