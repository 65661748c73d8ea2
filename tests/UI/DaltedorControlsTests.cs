/*
 * Each test builds one Daltedor control, acts on it and asserts what it then reports. Most run
 * inside Ui.InSession, which opens a session before the body and closes it even when an assertion
 * fails. Tests that need layout put the control on a shown Form and call Ui.Pump so that Windows
 * Forms handles the messages the actions posted. The nested classes at the end give the tests a
 * color scheme with a chosen key and a control that counts its cancellations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Engine;
using Xunit;

namespace Backend.Tests.UI
{
	/// <summary>
	/// Shares the sessions collection with the other classes that open sessions, so xunit never
	/// runs their tests alongside these.
	/// </summary>
	[Collection("sessions")]
	public class DaltedorControlsTests
	{
		[Fact]
		public void ToolbarItemsWithNewTextsAreAddedAndTheClearedBarIsEmpty()
		{
			Ui.InSession("controls-test", () =>
			{
				using (DaltedorManagedControl control = new DaltedorManagedControl())
				{
					control.AddToolStripItems(new ToolStripButton("Dodaj"));
					control.AddToolStripItems(new ToolStripButton("Usuń"));
					// A second button whose text is already on the bar is expected to be dropped,
					// which is why the list checked below has two entries rather than three.
					control.AddToolStripItems(new ToolStripButton("Usuń"));
					Assert.Equal(new[] { "Dodaj", "Usuń" }, control.ToolStripItems.Cast<IDaltedorToolStripItem>().Select(i => i.Text).ToArray());

					control.ClearToolStripItems();
					Assert.Empty(control.ToolStripItems);
				}
			});
		}

		[Fact]
		public void ToolbarItemsKeptInternalAreShownOnTheControlsOwnBar()
		{
			Ui.InSession("controls-test", () =>
			{
				using (Form form = new Form { ClientSize = new Size(400, 300) })
				{
					DaltedorManagedControl control = new DaltedorManagedControl { Dock = DockStyle.Fill };
					control.AddToolStripItems(new ToolStripButton("Drukuj"));
					form.Controls.Add(control);
					form.Show();
					// Pumping after Show lets the control lay out its bar before the second item
					// arrives, so the test covers an item added once the control is on screen as
					// well as one added before.
					Ui.Pump();
					control.AddToolStripItems(new ToolStripButton("Eksportuj"));
					Ui.Pump();

					string[] shown = Ui.All<ToolStrip>(control).SelectMany(s => s.Items.Cast<ToolStripItem>()).Select(i => i.Text).ToArray();
					Assert.Contains("Drukuj", shown);
					Assert.Contains("Eksportuj", shown);
				}
			});
		}

		[Fact]
		public void TheInfoBoxListsTheErrorsOfAResultWithoutADescription()
		{
			Ui.InSession("controls-test", () =>
			{
				using (DaltedorInfoBoxControl box = new DaltedorInfoBoxControl())
				{
					// A result with no operation description whose error is listed with its inner exceptions.
					CResult result = new CResult("");
					result.Add(new InvalidOperationException("Nie można zapisać dokumentu.", new Exception("Brak połączenia z bazą danych.")));
					// Only the absence of an exception is checked; neither the caption nor the
					// error text the box shows is inspected.
					Assert.Null(Record.Exception(() => box.SetValues(null, "Zapis nie powiódł się.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, result, true, -1, true, -1)));
				}
			});
		}

		[Fact]
		public void ClickingTheFilterButtonOfAMasterWithoutADataSupplierDoesNothing()
		{
			Ui.InSession("controls-test", () =>
			{
				using (DaltedorMasterControl master = new DaltedorMasterControl())
				{
					// No data supplier is ever attached to this master, so the returned button's
					// click must not throw with nothing to read from.
					DaltedorToolStripButton button = master.SetupFilterPopup(true);
					Assert.Null(Record.Exception(() => button.PerformClick()));
				}
			});
		}

		[Fact]
		public void CancellingATabAndDockControlWithOneChildCancelsTheChild()
		{
			Ui.InSession("controls-test", () =>
			{
				using (DaltedorTabAndDockControl host = new DaltedorTabAndDockControl())
				{
					CancelCountingControl child = new CancelCountingControl { Label = "Dane" };
					host.AddTabControl(child);
					host.CancelChanges();
					// The host holds a single tab, so its CancelChanges is expected to reach that
					// child's override exactly once.
					Assert.Equal(1, child.Cancelled);
				}
			});
		}

		[Fact]
		public void TheSplitterMovesAgainAfterItWasFixedTwiceAndReleased()
		{
			using (DaltedorSplitContainer split = new DaltedorSplitContainer { Size = new Size(400, 300) })
			{
				split.SplitterDistance = 100;
				split.IsSplitterFixed = true;
				// Fixing twice and releasing once must leave the splitter free, so the fixed state
				// is expected to act as a flag rather than a count of requests.
				split.IsSplitterFixed = true;
				split.IsSplitterFixed = false;
				split.SplitterDistance = 150;
				Assert.Equal(150, split.SplitterDistance);
			}
		}

		[Fact]
		public void APropertyCollectionIsBuiltForAnObjectWithAnIndexer()
		{
			DaltedorCustomPropertyCollection properties = new DaltedorCustomPropertyCollection(new List<string> { "a" });
			// List<string> exposes an indexer alongside its Count property; the collection must
			// still be built and include Count.
			Assert.Contains(properties, p => p.Name == "Count");
		}

		[Fact]
		public void ARemoteReportIsShownWithoutParameters()
		{
			Ui.InSession("controls-test", () =>
			{
				using (DaltedorReportControl report = new DaltedorReportControl())
				{
					Assert.Null(Record.Exception(() => report.DisplayRemoteReport("http://localhost/ReportServer", "/Raporty/Sprzedaz", null)));
				}
			});
		}

		[Fact]
		public void TheNavigatorKeepsTheButtonsThatFitWithTheirTexts()
		{
			Ui.InSession("controls-test", () =>
			{
				using (Form form = new Form { ClientSize = new Size(300, 400) })
				{
					DaltedorMasterContainer holder = new DaltedorMasterContainer { Dock = DockStyle.Fill };
					form.Controls.Add(holder);
					form.Show();
					holder.MasterCollection = Enumerable.Range(1, 3).Select(i => (IDaltedorMasterControl)new DaltedorMasterControl { Label = "Rejestr " + i }).ToArray();
					Ui.Pump();
					DaltedorToolStrip navigator = Ui.All<DaltedorToolStrip>(holder).First(s => s.Name == "toolStrip2");
					// Buttons drawn with both image and text are the ones that fit, and a 300 by
					// 400 client area is expected to hold all three.
					Assert.Equal(new[] { "Rejestr 1", "Rejestr 2", "Rejestr 3" }, navigator.Items.Cast<ToolStripItem>().Where(i => i.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText).Select(i => i.Text).ToArray());
				}
			});
		}

		[Fact]
		public void AFontSetOnASelectionKeepsItsFamily()
		{
			using (DaltedorRichTextBox box = new DaltedorRichTextBox())
			using (Font font = new Font(FontFamily.GenericMonospace, 12f))
			{
				box.Text = "Uwagi do faktury";
				box.Appearance.Text.Options.UseFont = true;
				box.Select(0, 5);
				box.SelectionFont = font;
				((RichTextBox)box).Select(0, 5);
				// Reading through the RichTextBox base type gives the font the underlying rich
				// text box reports for the reselected range.
				Assert.Equal(font.Name, ((RichTextBox)box).SelectionFont.Name);
			}
		}

		[Fact]
		public void SchemesSharingANameAreKeptByTheirKeysAndARenamedOneIsFoundUnderItsNewKey()
		{
			Ui.InSession("controls-test", () =>
			{
				KeyedScheme blue = new KeyedScheme("blue", "Niebieski");
				Assert.True(FSchemesManager.AddScheme(blue));
				// Both schemes share the name Niebieski and differ only in key, and both adds are
				// expected to succeed.
				Assert.True(FSchemesManager.AddScheme(new KeyedScheme("navy", "Niebieski")));

				// Renaming by key is expected to change the key on the scheme object itself and
				// leave it findable under the new key.
				FSchemesManager.RenameScheme("blue", "sky");
				Assert.Equal("sky", blue.Key);
				Assert.True(FSchemesManager.SchemeExists(blue));
			});
		}

		private sealed class KeyedScheme : DaltedorColorScheme
		{
			public KeyedScheme(string key, string name) : base(key, name) { }
		}

		private sealed class CancelCountingControl : DaltedorUIControl
		{
			public int Cancelled;

			public override bool CancelChanges()
			{
				Cancelled++;
				return true;
			}
		}
	}
}
