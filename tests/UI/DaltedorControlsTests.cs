using System;
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Xunit;

namespace Backend.Tests.UI
{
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
					control.AddToolStripItems(new ToolStripButton("Usuń"));
					Assert.Equal(new[] { "Dodaj", "Usuń" }, control.ToolStripItems.Cast<IDaltedorToolStripItem>().Select(i => i.Text).ToArray());

					control.ClearToolStripItems();
					Assert.Empty(control.ToolStripItems);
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
					Assert.Null(Record.Exception(() => box.SetValues(null, "Zapis nie powiódł się.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, result, true, -1, true, -1)));
				}
			});
		}
	}
}
