/*
 * Shows the splash screen in a UI session while another form is already open, then pumps messages
 * until the splash form is open and again until it has closed, each wait bounded by five seconds.
 */
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.Resources;
using Xunit;

namespace Backend.Tests.UI
{
	[Collection("sessions")]
	public class SplashTests
	{
		[Fact]
		public void TheSplashShowsWhileAnotherWindowIsOpenAndCloses()
		{
			Ui.InSession("splash-test", () =>
			{
				using (Form open = new Form { Text = "Lorvomex" })
				{
					// The open window is shown and pumped before the splash is asked for.
					open.Show();
					Ui.Pump();

					Splash.ShowSplash_();
					Assert.True(Ui.PumpUntil(() => Application.OpenForms.OfType<SplashForm_>().Any(), 5000));

					Splash.CloseSplash_();
					Assert.True(Ui.PumpUntil(() => !Application.OpenForms.OfType<SplashForm_>().Any(), 5000));
				}
			});
		}
	}
}
