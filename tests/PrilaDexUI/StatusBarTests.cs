/*
 * Checks that a second update of a registered status panel replaces its click callback. Clicking
 * the item with the second label must record only that update's entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PrilaDex.UI;
using PrilaDex.UI.Controls;
using Xunit;

namespace Backend.Tests.PrilaDexUI
{
	[Collection("sessions")]
	public class StatusBarTests
	{
		[Fact]
		public void AClickOnAStatRunsOnlyTheCallbackOfItsLatestUpdate()
		{
			using Form form = new Form();
			StatusBarControl bar = new StatusBarControl();
			form.Controls.Add(bar);
			bar.RegisterPanel("user");
			List<string> clicks = new List<string>();

			bar.SetStats(new List<StatusItem> { new StatusItem { ID = "user", Label = "jan", CallBack = (s, e) => clicks.Add("jan") } }, false);
			bar.SetStats(new List<StatusItem> { new StatusItem { ID = "user", Label = "anna", CallBack = (s, e) => clicks.Add("anna") } }, false);
			bar.Items.Cast<ToolStripItem>().Single(i => i.Text == "anna").PerformClick();

			// A list holding both entries would mean the first callback was still attached to the
			// item.
			Assert.Equal(new[] { "anna" }, clicks);
		}
	}
}
