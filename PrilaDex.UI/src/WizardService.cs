/*
 * Creates a MainWizardForm and shows the given wizard through it, returning once the form's
 * ShowWizard call completes.
 */
using System.Windows.Forms;

namespace PrilaDex.UI
{
	/// <summary>
	/// Obs³uga kreatora
	/// </summary>
	public static class WizardService
	{
		public static void Show(IWizard wizard)
		{
			PrilaDex.UI.Forms.MainWizardForm frm = new Forms.MainWizardForm();

			switch (frm.ShowWizard(wizard))
			{
					case DialogResult.Cancel:
					{
						return;
					}
			}
			if (frm.DialogResult == DialogResult.None)
			{
				return;
			}
			if (frm.DialogResult == DialogResult.OK)
			{				
			}
		}
	}
}
