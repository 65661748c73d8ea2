/*
 * Hosts a DictionariesControl in a form inside an open session, shows it, widens the form and
 * checks that the control is still visible. Ui.Pump processes pending window messages after each
 * step. The form and the session are released in finally, even when an assertion fails.
 */
using System.Windows.Forms;
using Backend.Tests.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries.UI;
using Lorvomex.Common.UI.Controls;
using Xunit;

namespace Backend.Tests.Dictionaries
{
	[Collection("sessions")]
	public class DictionariesWindowTests
	{
		[Fact]
		public void TheDictionariesWindowOpensAndResizes()
		{
			string tag;
			Ui.Ok(FCommonServer.OpenSession("dictionaries-window", false, out tag));
			DaltedorForm form = new DaltedorForm { Text = "Słowniki", Width = 800, Height = 600 };
			try
			{
				// The window the "Słowniki" item runs: its editors keep their attribute grids' column layout.
				DictionariesControl dictionaries = new DictionariesControl();
				form.HostControl(dictionaries);
				form.Show();
				Ui.Pump();
				form.Width = 900;
				Ui.Pump();
				Assert.True(dictionaries.Visible);
			}
			finally
			{
				form.Dispose();
				FCommonServer.CloseSession("dictionaries-window", tag);
			}
		}
	}
}
