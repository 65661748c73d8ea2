using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using PrilaDex.BankTransfer.Service;

namespace PrilaDex.BankTransfer.UI.BankAccounts
{
	/// <summary>
	/// Window of a new bank account: its details and OK / Cancel. OK closes the window when the details are valid,
	/// or when they only raise warnings and the user still wants the account; BankAccount is then the account to save.
	/// </summary>
	public class AddBankAccountForm : DaltedorForm
	{
		private readonly BankAccountsDetailsControl detailsControl = new BankAccountsDetailsControl();

		public AddBankAccountForm()
		{
			Text = "Nowy rachunek bankowy";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new System.Drawing.Size(436, 316);

			detailsControl.SetBounds(0, 0, 436, 276);
			Controls.Add(detailsControl);

			Button ok = new Button { Text = "OK" };
			ok.SetBounds(265, 283, 75, 25);
			ok.Click += new EventHandler(OnOk);
			Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
			cancel.SetBounds(346, 283, 75, 25);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// The new account as entered.
		/// </summary>
		public IBankAccount BankAccount
		{
			get { return detailsControl.BankAccount; }
		}

		private void OnOk(object sender, EventArgs e)
		{
			if (!detailsControl.Validate())
			{
				if (detailsControl.HasAnyErrors() || !detailsControl.HasAnyWarnings())
					return;
				if (UserInteraction.ShowMessage(this,
						"Dane rachunku bankowego mogą być niepoprawne.\nCzy mimo to chcesz zapisać rachunek?", "Sprawdzanie poprawności danych",
						PossibleInteractions.YesNo, InteractionType.Question) != InteractionResult.Yes)
					return;
				detailsControl.ClearErrors();
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
