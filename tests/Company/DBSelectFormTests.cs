/*
 * Checks the database selection form: with two names added and none chosen, the "Zastosuj" button
 * is disabled. Choosing one name enables it without asking to attach another database, and
 * clicking it hides the form with DialogResult OK.
 */
using System.Linq;
using System.Windows.Forms;
using Backend.Tests.UI;
using Lorvomex.Modules.Company;
using Xunit;

namespace Backend.Tests.Company
{
	[Collection("sessions")]
	public class DBSelectFormTests
	{
		[Fact]
		public void ConfirmsOnlyAChosenDatabaseAndClosesWithOk()
		{
			DBSelectForm form = new DBSelectForm();
			try
			{
				form.Control.AddName(@"SERWER\FIRMA_A");
				form.Control.AddName(@"SERWER\FIRMA_B");
				form.Show();
				// Pumps pending window messages so the shown form has handled its setup before its
				// buttons are inspected.
				Application.DoEvents();

				Button select = Ui.All<Button>(form).First(b => b.Text == "Zastosuj");
				Assert.False(select.Enabled);

				form.Control.SelectedName = @"SERWER\FIRMA_B";
				Application.DoEvents();
				Assert.True(select.Enabled);
				Assert.Equal(@"SERWER\FIRMA_B", form.Control.SelectedName);
				Assert.False(form.Control.AttachAnotherDB);

				select.PerformClick();
				// The click is not taken to close the form at once, so the form is polled through
				// Ui.PumpUntil with a limit of 2000 until it is no longer visible.
				Assert.True(Ui.PumpUntil(() => !form.Visible, 2000));
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}
