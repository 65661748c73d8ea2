using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Users.UI
{
	/// <summary>
	/// Logowanie użytkownika w liniach produktu poniżej średniej (zmiana użytkownika w PrilaDex.UI):
	/// login i hasło w oknie modalnym, sprawdzane i logowane w bieżącej sesji przez
	/// FLoginService.AuthenticateUser. ShowDialog zwraca wynik logowania: błąd, gdy logowanie się nie
	/// udało, pusty wynik, gdy użytkownik zamknął okno.
	/// </summary>
	public class UserLogInControl_ : UserControl
	{
		/// <summary>
		/// Grupa firm, pod którą logowanie jest zapisywane (jak w LogInController).
		/// </summary>
		private const string FirmGroup = "Grupa firm";

		private readonly TextBox userBox = new TextBox { Name = "userBox" };
		private readonly TextBox passwordBox = new TextBox { Name = "passwordBox", UseSystemPasswordChar = true };

		public UserLogInControl_()
		{
			Size = new System.Drawing.Size(320, 75);
			Controls.Add(new Label { Text = "Użytkownik:", Left = 12, Top = 15, Width = 90 });
			userBox.SetBounds(110, 12, 195, 20);
			Controls.Add(userBox);
			Controls.Add(new Label { Text = "Hasło:", Left = 12, Top = 47, Width = 90 });
			passwordBox.SetBounds(110, 44, 195, 20);
			Controls.Add(passwordBox);
		}

		/// <summary>
		/// Loguje wpisanego użytkownika (zastępując zalogowanego).
		/// </summary>
		public IResult LogIn()
		{
			return FLoginService.AuthenticateUser(FirmGroup, userBox.Text, false, new CUserPassword(passwordBox.Text), true);
		}

		/// <summary>
		/// Pokazuje okno logowania i loguje użytkownika. To okno nie ma wyboru firmy, więc openCompany nie
		/// jest tu używane (firmę wybraną w oknie logowania otwiera LogInController).
		/// </summary>
		public static IResult ShowDialog(bool openCompany)
		{
			CResult result = new CResult("Logowanie użytkownika");
			try
			{
				using (DaltedorForm form = new DaltedorForm())
				{
					form.Text = "Logowanie użytkownika";
					form.FormBorderStyle = FormBorderStyle.FixedDialog;
					form.StartPosition = FormStartPosition.CenterScreen;
					form.MinimizeBox = false;
					form.MaximizeBox = false;
					form.ClientSize = new System.Drawing.Size(320, 115);

					UserLogInControl_ control = new UserLogInControl_();
					form.Controls.Add(control);
					Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
					ok.SetBounds(149, 80, 75, 25);
					Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
					cancel.SetBounds(230, 80, 75, 25);
					form.Controls.Add(ok);
					form.Controls.Add(cancel);
					form.AcceptButton = ok;
					form.CancelButton = cancel;

					if (form.ShowDialog() == DialogResult.OK)
						result.Check(control.LogIn());
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
	}
}
