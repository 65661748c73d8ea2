using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.OGS;
using Xunit;

namespace Backend.Tests.UI
{
	[Collection("sessions")]
	public class FOGSTests
	{
		[Fact]
		public void RunsAControlInTheMainWindowAndTheStatusStripShowsTheModulesItems()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("fogs-test", false, out tag).Success);
			DaltedorForm mainForm = new DaltedorForm { IsMdiContainer = true, Text = "Lorvomex", Width = 900, Height = 600 };
			try
			{
				Ui.Ok(FOGS.SetMainForm(mainForm));
				Assert.True(FOGS.UsingOGSMainForm);
				mainForm.Show();
				Ui.Pump();

				// A module's list runs in the main window as an MDI child that hosts it.
				DaltedorMasterGrid list = new DaltedorMasterGrid();
				IRunControlResult run = FOGS.RunControl(list, "Kontrahenci");
				Ui.Ok(run);
				Ui.Pump();
				DaltedorForm child = Assert.IsType<DaltedorForm>(Assert.Single(mainForm.MdiChildren));
				Assert.Equal("Kontrahenci", child.Text);
				Assert.Equal(typeof(DaltedorMasterGrid), child.MainControlType());
				Assert.Same(child, list.FindForm());
				Assert.True(child.Visible);
				Assert.True(list.Visible);

				// Running the same kind of control again brings the open window forward instead of a second one.
				DaltedorMasterGrid again = new DaltedorMasterGrid();
				Ui.Ok(FOGS.RunControl(again, "Kontrahenci (2)"));
				Ui.Pump();
				Assert.Same(child, Assert.Single(mainForm.MdiChildren));
				Assert.True(again.IsDisposed);

				// The modules add their status strip items and update them as users and companies log on.
				Ui.Ok(FOGS.FStatusStrip.AddStatusStripLabel("itemK", "(niezalogowany)", true));
				Ui.Ok(FOGS.FStatusStrip.AddStatusStripLabel("itemE", "(niezalogowany)", true));
				Ui.Ok(FOGS.FStatusStrip.AddStatusStripSeparator("itemF"));
				Ui.Ok(FOGS.FStatusStrip.AddStatusStripLabel("itemH", "(niezalogowany)", false));
				Assert.False(FOGS.FStatusStrip.AddStatusStripLabel("itemK", "again", true).Success);
				Ui.Ok(FOGS.FStatusStrip.UpdateStatusStripLabel("itemK", "Firma Testowa", true));
				Ui.Ok(FOGS.FStatusStrip.UpdateStatusStripLabel("itemH", "SQL01\\LORVOMEX", true));
				Ui.Ok(FOGS.FStatusStrip.UpdateStatusStripLabel("itemE", "Jan (n-i)", true));
				Assert.False(FOGS.FStatusStrip.UpdateStatusStripLabel("itemF", "x", true).Success);

				// The main window puts the left-hand items on its status bar in the order FStatusStrip gives.
				IDaltedorToolStripItem[] left;
				Ui.Ok(FOGS.FStatusStrip.GetLeftCollection(out left));
				Assert.Equal(new[] { "itemE", "itemF", "itemH", "itemK" }, left.Select(i => i.Name).ToArray());
				BarManager manager = new BarManager { Form = mainForm };
				Bar statusBar = new Bar(manager, "Status") { DockStyle = BarDockStyle.Bottom };
				manager.StatusBar = statusBar;
				bool group = false;
				foreach (IDaltedorToolStripItem item in left)
				{
					if (item is ToolStripSeparator)
					{
						group = true;
						continue;
					}
					statusBar.AddItem((BarItem)item).BeginGroup = group;
					group = false;
				}
				Ui.Pump();

				ToolStrip strip = statusBar.ToolStrip;
				Assert.True(strip.Visible);
				Assert.Equal(DockStyle.Bottom, strip.Dock);
				Assert.Equal(new[] { "Jan (n-i)", "|", "SQL01\\LORVOMEX", "Firma Testowa" },
					strip.Items.Cast<ToolStripItem>().Where(i => i.Visible).Select(i => i is ToolStripSeparator ? "|" : i.Text).ToArray());

				// A module logging off changes the label shown; removing an item takes it off the collection.
				Ui.Ok(FOGS.FStatusStrip.UpdateStatusStripLabel("itemK", "(niezalogowany)", true));
				Assert.Equal("(niezalogowany)", strip.Items.Cast<ToolStripItem>().Last().Text);
				Ui.Ok(FOGS.FStatusStrip.RemoveStatusStripItem("itemH"));
				Ui.Ok(FOGS.FStatusStrip.GetLeftCollection(out left));
				Assert.Equal(new[] { "itemE", "itemF", "itemK" }, left.Select(i => i.Name).ToArray());

				child.Close();
				Ui.Pump();
				Assert.Empty(mainForm.MdiChildren);
			}
			finally
			{
				FOGS.Deinitialize();
				mainForm.Dispose();
				FCommonServer.CloseSession("fogs-test", tag);
			}
		}

		[Fact]
		public void DeinitializingASessionWithAMainFormSucceeds()
		{
			Ui.InSession("fogs-deinit-test", () =>
			{
				using (DaltedorForm mainForm = new DaltedorForm { IsMdiContainer = true, Text = "Lorvomex" })
				{
					Ui.Ok(FOGS.SetMainForm(mainForm));
					Ui.Ok(FOGS.Deinitialize());
					Assert.False(FOGS.UsingOGSMainForm);
				}
			});
		}

		[Fact]
		public void RunsAControlInItsOwnWindowWhenNoMainFormIsSet()
		{
			Ui.InSession("fogs-nomain-test", () =>
			{
				DaltedorMasterGrid list = new DaltedorMasterGrid();
				try
				{
					Ui.Ok(FOGS.RunControl(list, "Kontrahenci"));
					Ui.Pump();
					Form form = list.FindForm();
					Assert.NotNull(form);
					Assert.Equal("Kontrahenci", form.Text);
					Assert.True(form.Visible);
				}
				finally
				{
					if (list.FindForm() != null)
						list.FindForm().Dispose();
					list.Dispose();
					FOGS.Deinitialize();
				}
			});
		}
	}

	/// <summary>Lets Windows Forms handle the messages the test's actions posted.</summary>
	internal static class Ui
	{
		/// <summary>Fails with the result's errors when it did not succeed.</summary>
		public static void Ok(Lorvomex.Common.Defs.VBAAware.IResult result)
		{
			Assert.True(result.Success, string.Join(Environment.NewLine, result.GetErrors(true, typeof(Exception)).Select(e => e.ToString())));
		}

		/// <summary>Runs the body in a session of the given id, opened before it and closed after it.</summary>
		public static void InSession(string sessionId, Action body)
		{
			string tag;
			Assert.True(FCommonServer.OpenSession(sessionId, false, out tag).Success);
			try
			{
				body();
			}
			finally
			{
				FCommonServer.CloseSession(sessionId, tag);
			}
		}

		/// <summary>Handles messages until the condition holds or the time (ms) is up; says whether it holds.</summary>
		public static bool PumpUntil(Func<bool> condition, int timeout)
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeout);
			while (!condition())
			{
				if (DateTime.Now > end)
					return false;
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return true;
		}

		/// <summary>The first control of the type within a control (depth first).</summary>
		public static T Find<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T found = c as T ?? Find<T>(c);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Every control of the type within a control (depth first, in order).</summary>
		public static IEnumerable<T> All<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T)
					yield return (T)c;
				foreach (T inner in All<T>(c))
					yield return inner;
			}
		}

		/// <summary>
		/// Takes the test's navigation group out of UIManager, which keeps its groups for the whole run, so that a later
		/// test's main window does not show the group whose controls went with this test's window.
		/// </summary>
		public static void ForgetNavigationGroup(Guid groupId)
		{
			((System.Collections.IDictionary)typeof(PrilaDex.UI.UIManager).GetField("_groups", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Remove(groupId);
		}

		public static void Pump()
		{
			for (int i = 0; i < 10; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}
	}
}
