/*
 * Dialog that hosts ChangePasswdControl. OK asks the control to change the password and closes
 * with DialogResult.OK only when the result has no error; otherwise it shows the result and stays
 * open. Cancel closes through its own DialogResult.
 */
using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Users.UI
{
	/// <summary>
	/// Okno zmiany hasła: ChangePasswdControl, OK i Anuluj. OK zmienia hasło; gdy się to nie uda, powód
	/// jest pokazany, a okno zostaje otwarte.
	/// </summary>
	public class FormChangePassword : DaltedorForm
	{
		private readonly ChangePasswdControl changePasswdControl = new ChangePasswdControl();

		public FormChangePassword()
		{
			Text = "Zmiana hasła";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new System.Drawing.Size(320, 140);

			changePasswdControl.Location = new System.Drawing.Point(0, 0);
			Controls.Add(changePasswdControl);

			// OK sets no DialogResult, so pressing it or Enter (AcceptButton) runs OnOk instead of
			// closing the dialog.
			Button ok = new Button { Text = "OK" };
			ok.SetBounds(149, 105, 75, 25);
			ok.Click += new EventHandler(OnOk);
			Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
			cancel.SetBounds(230, 105, 75, 25);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public ChangePasswdControl ChangePasswdControl
		{
			get { return changePasswdControl; }
		}

		private void OnOk(object sender, EventArgs e)
		{
			IResult result = changePasswdControl.ChangePassword();
			// Only Error is checked, so a result that carries warnings still closes the dialog.
			if (result.Error)
			{
				UserInteraction.ShowResult(Text, result);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
