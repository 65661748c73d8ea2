using System;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;
using PrilaDex.BankTransfer.Service;

namespace PrilaDex.BankTransfer.UI.BankSystem
{
	/// <summary>
	/// Window of a new bank system: its details (name, formats) and OK / Cancel. OK closes the window only when the
	/// details are valid; BankSystem is then the bank system to save.
	/// </summary>
	public class AddBankSystemForm : DaltedorForm
	{
		private readonly BankSystemDetailsControl detailsControl = new BankSystemDetailsControl();

		public AddBankSystemForm()
		{
			Text = "Nowy system bankowy";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new System.Drawing.Size(440, 130);

			detailsControl.SetBounds(0, 0, 440, 90);
			detailsControl.BankSystem = new CBankSystem();
			Controls.Add(detailsControl);

			Button ok = new Button { Text = "OK" };
			ok.SetBounds(269, 97, 75, 25);
			ok.Click += new EventHandler(OnOk);
			Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
			cancel.SetBounds(350, 97, 75, 25);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// The new bank system as entered.
		/// </summary>
		public IBankSystem BankSystem
		{
			get { return detailsControl.BankSystem; }
		}

		private void OnOk(object sender, EventArgs e)
		{
			if (!detailsControl.Validate())
				return;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
