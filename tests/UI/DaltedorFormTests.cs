using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Controls;
using Xunit;

namespace Backend.Tests.UI
{
	[Collection("sessions")]
	public class DaltedorFormTests
	{
		public class Contractor
		{
			public string Code { get; set; }
			public string Name { get; set; }
			public decimal Balance { get; set; }
		}

		private static readonly Contractor[] All =
		{
			new Contractor { Code = "K001", Name = "Alfa sp. z o.o.", Balance = 120.5m },
			new Contractor { Code = "K002", Name = "Beta S.A.", Balance = 0m },
			new Contractor { Code = "K003", Name = "Gamma", Balance = -17m },
		};

		/// <summary>The data a module's list reads: all rows, or those whose active search fields hold the text.</summary>
		private static IResult ReadContractors(ref object data, ReadDataParameters readParams)
		{
			List<Contractor> rows = data as List<Contractor>;
			if (rows == null)
				data = rows = new List<Contractor>();
			object searchItem;
			TextSearchItem search = readParams != null && readParams.TryGetValue("SearchItem", out searchItem) ? searchItem as TextSearchItem : null;
			IEnumerable<Contractor> found = All;
			if (search != null && !string.IsNullOrEmpty(search.TextToSearch))
			{
				string[] fields = search.FieldsToSearch.Where(f => f.Active).Select(f => f.Field).ToArray();
				found = All.Where(c => (fields.Contains("Code") && c.Code.Contains(search.TextToSearch)) || (fields.Contains("Name") && c.Name.Contains(search.TextToSearch)));
			}
			rows.Clear();
			rows.AddRange(found);
			return new CResult("ReadContractors");
		}

		[Fact]
		public void AFormWithAGridAndEditorsOpensAndShowsItsData()
		{
			string tag;
			Assert.True(FCommonServer.OpenSession("form-test", false, out tag).Success);
			DaltedorForm form = new DaltedorForm { Text = "Kontrahenci", Width = 800, Height = 500 };
			try
			{
				// A module's list: a master grid with its search bar (an editor with a drop-down of the fields searched).
				DaltedorMasterGrid list = new DaltedorMasterGrid();
				list.ReadDataEvent += ReadContractors;
				TextSearchField[] fields = { new TextSearchField("Code", "Kod", true), new TextSearchField("Name", "Nazwa", true) };
				list.CreateSearchToolStrip(false, fields, "Szukaj", "contractors");
				form.HostControl(list);
				form.Show();
				Ui.Pump();
				Ui.Ok(list.ReadData(new ReadDataParameters()));
				Ui.Pump();

				Assert.True(form.Visible);
				Assert.Same(form, list.FindForm());
				Assert.Equal(typeof(DaltedorMasterGrid), form.MainControlType());

				// The grid shows the rows read, a column a property, values in the current culture.
				Assert.Equal(3, list.View.RowCount);
				Assert.Equal(new[] { "Code", "Name", "Balance" }, list.View.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.FieldName).ToArray());
				Assert.Equal("Beta S.A.", list.View.GetRowCellValue(1, "Name"));
				DataGridView shown = Ui.Find<DataGridView>(list.Grid);
				Assert.True(shown.Visible);
				Assert.Equal(3, shown.RowCount);
				Assert.Equal(new[] { "K001", "Alfa sp. z o.o.", 120.5m.ToString() }, shown.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)).ToArray());
				Assert.Equal("K003", shown.Rows[2].Cells[0].FormattedValue);
				Assert.Same(All[0], list.CurrentRowData);

				// The search editor: its field list drops down from its "..." button, one checked box a field.
				DaltedorTextSearchControl search = Ui.Find<DaltedorTextSearchControl>(list);
				Assert.True(search.buttonSearchTextEdit.Visible);
				Assert.Equal(new[] { "Kod", "Nazwa" }, search.checkedListBox.Items.Cast<object>().Select(i => i.ToString()).ToArray());
				Assert.Equal(CheckState.Checked, search.checkedListBox.Items[0].CheckState);
				search.buttonSearchTextEdit.PerformClick(search.buttonSearchTextEdit.Properties.Buttons[1]);
				Ui.Pump();
				Assert.True(search.popupControlContainer1.Visible);
				Assert.True(search.checkedListBox.Visible);

				// Unticking "Kod" leaves the name as the only field searched.
				search.checkedListBox.Items[0].CheckState = CheckState.Unchecked;
				Ui.Pump();
				Assert.Equal(CheckState.Unchecked, search.checkedListBox.GetItemCheckState(0));
				Assert.Equal(new[] { false, true }, search.TextSearchFields.Select(f => f.Active).ToArray());
				search.popupControlContainer1.HidePopup();

				// Typing in the editor searches after a pause; the grid then shows the rows found.
				search.buttonSearchTextEdit.Text = "Beta";
				Assert.True(Ui.PumpUntil(() => list.View.RowCount == 1, 5000));
				Assert.Equal("K002", list.View.GetRowCellValue(0, "Code"));
				Assert.Equal(1, shown.RowCount);
				Assert.Equal("Beta S.A.", shown.Rows[0].Cells[1].FormattedValue);

				// A code is not searched while its field is unticked.
				search.buttonSearchTextEdit.Text = "K003";
				Assert.True(Ui.PumpUntil(() => list.View.RowCount == 0, 5000));
			}
			finally
			{
				form.Dispose();
				FCommonServer.CloseSession("form-test", tag);
			}
		}
	}
}
