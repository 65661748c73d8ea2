using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Users.UI
{
	/// <summary>
	/// Zmiana hasła użytkownika UserIdentifier: stare hasło, nowe i jego powtórzenie. Nowe hasło jest
	/// najpierw sprawdzane według bieżącej polityki haseł (FUsers.GetPasswordPolicy), więc hasło łamiące
	/// politykę zostaje odrzucone od razu, bez zmiany; zmianę robi FUsers.ChangePassword, który sprawdza stare hasło
	/// i jeszcze raz politykę (z historią haseł użytkownika).
	/// </summary>
	public class ChangePasswdControl : UserControl
	{
		private readonly TextBox oldPasswordBox = new TextBox { Name = "oldPasswordBox", UseSystemPasswordChar = true };
		private readonly TextBox newPasswordBox = new TextBox { Name = "newPasswordBox", UseSystemPasswordChar = true };
		private readonly TextBox confirmPasswordBox = new TextBox { Name = "confirmPasswordBox", UseSystemPasswordChar = true };

		public ChangePasswdControl()
		{
			Size = new System.Drawing.Size(320, 100);
			Controls.Add(new Label { Text = "Stare hasło:", Left = 12, Top = 15, Width = 110 });
			oldPasswordBox.SetBounds(130, 12, 175, 20);
			Controls.Add(oldPasswordBox);
			Controls.Add(new Label { Text = "Nowe hasło:", Left = 12, Top = 43, Width = 110 });
			newPasswordBox.SetBounds(130, 40, 175, 20);
			Controls.Add(newPasswordBox);
			Controls.Add(new Label { Text = "Powtórz hasło:", Left = 12, Top = 71, Width = 110 });
			confirmPasswordBox.SetBounds(130, 68, 175, 20);
			Controls.Add(confirmPasswordBox);
		}

		/// <summary>
		/// Użytkownik, którego hasło jest zmieniane.
		/// </summary>
		public IIdentifier UserIdentifier { get; set; }

		/// <summary>
		/// Zmienia hasło na wpisane; wynik mówi, dlaczego hasło nie zostało zmienione.
		/// </summary>
		public IResult ChangePassword()
		{
			CResult result = new CResult("Zmiana hasła");
			try
			{
				if (newPasswordBox.Text != confirmPasswordBox.Text)
				{
					result.Add(new UsersException("Nowe hasło i jego powtórzenie nie są zgodne."));
					return result;
				}

				IPasswordPolicy policy;
				if (!result.Check(FUsers.GetPasswordPolicy(out policy)).Success)
					return result;
				// Użytkownik nie jest tu czytany: ograniczenie historii haseł (jedyne, które go czyta)
				// sprawdza FUsers.ChangePassword razem z całą polityką.
				IUserPassword newPassword = new CUnEncrypedUserPassword(newPasswordBox.Text, DateTime.Now);
				foreach (IPasswordPolicyConstraint constraint in policy.PolicyConstraints)
				{
					if (!(constraint is CPasswordPolicyHistoryConstraint))
						result.Check(constraint.Validate(newPassword, null));
				}
				if (result.Error)
					return result;

				result.Check(FUsers.ChangePassword(UserIdentifier, new CUserPassword(oldPasswordBox.Text), new CUserPassword(newPasswordBox.Text)));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
	}
}
