/*
 * Hosts the classification definitions control and the classification picking control in a
 * DaltedorForm, each under its own server session, and feeds them rows through GivenRows. Each
 * test shows the form and pumps messages with Ui.Pump so the control is created before ReadData.
 * It then reads, pumps again so the grid picks up the rows, and checks the view. The finally block
 * disposes the form and closes the session whatever happened. The picking test also moves the
 * focused row, reads the selected identifier and calls OnUse to check the form's DialogResult.
 */
using System;
using System.Windows.Forms;
using Backend.Tests.UI;
using Lorvomex.Common.Clasifications.UI.Clasification;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.UI.Controls;
using Xunit;

namespace Backend.Tests.Clasifications
{
	/// <summary>
	/// The classifications windows (Lorvomex.Common.Clasifications.UI) show what their data supplier reads: the
	/// definitions list shows the definitions, the picking list (which Lorvomex.Modules.Hierarchy's dimensioning item opens) shows the
	/// classifications, gives the chosen one's identifier and closes with OK on "Wybierz".
	/// </summary>
	[Collection("sessions")]
	public class ClasificationsControlsTests
	{
		/// <summary>Reads the rows it is given into the control's table, as FClasifications' read fills it.</summary>
		class GivenRows : DaltedorDataSupplier
		{
			/// <summary>
			/// Called on each read with the control's own typed table, which the test casts to the
			/// right DataSetClasifications table.
			/// </summary>
			readonly Action<System.Data.DataTable> fill;

			public GivenRows(Action<System.Data.DataTable> fill) { this.fill = fill; }

			protected override IResult OnReadData(ref object data, ReadDataParameters readParams)
			{
				System.Data.DataTable table = (System.Data.DataTable)data;
				// Clearing first means a repeated read replaces the rows instead of adding them
				// again.
				table.Clear();
				fill(table);
				// AcceptChanges marks the added rows as unchanged, so the table looks freshly read
				// rather than holding pending inserts.
				table.AcceptChanges();
				return CResult.New("GivenRows.OnReadData");
			}

			/// <summary>
			/// The other data operations do nothing and return a result; these tests only read.
			/// </summary>
			protected override IResult OnNewData(ref object data, NewDataParameters newParams) { return CResult.New("GivenRows.OnNewData"); }
			protected override IResult OnWriteData(object data, WriteDataParameters writeParams) { return CResult.New("GivenRows.OnWriteData"); }
			protected override IResult OnValidateData(object data, ValidateDataParameters validateParams) { return CResult.New("GivenRows.OnValidateData"); }
			protected override IResult OnCancelChanges(object data, CancelChangesParameters cancelParams) { return CResult.New("GivenRows.OnCancelChanges"); }
		}

		[Fact]
		public void TheDefinitionsListShowsTheDefinitionsItIsGiven()
		{
			string tag;
			Ui.Ok(FCommonServer.OpenSession("clasdefs-test", false, out tag));
			DaltedorForm form = new DaltedorForm { Text = "Definicje klasyfikacji", Width = 700, Height = 400 };
			try
			{
				ClasificationDefsControl defs = new ClasificationDefsControl();
				defs.DataSupplier = new GivenRows(table =>
				{
					DataSetClasifications.ClasificationsDefDataTable t = (DataSetClasifications.ClasificationsDefDataTable)table;
					// Values go in the table's column order; the test expects the third and fourth
					// to show as Name and Description.
					t.Rows.Add(1, Guid.NewGuid(), "Kontrahenci", "Podział kontrahentów", "ADMIN", "Handel", null, (byte)4);
					t.Rows.Add(2, Guid.NewGuid(), "Towary", "Grupy towarów", "", "Handel", null, (byte)4);
				});
				form.HostControl(defs);
				form.Show();
				Ui.Pump();

				Ui.Ok(defs.ReadData(null));
				Ui.Pump();

				Assert.Equal(2, defs.View.RowCount);
				Assert.Equal("Kontrahenci", defs.View.GetRowCellValue(0, "Name"));
				Assert.Equal("Podział kontrahentów", defs.View.GetRowCellValue(0, "Description"));
				Assert.Equal("Towary", defs.View.GetRowCellValue(1, "Name"));
				// The column header shown is the Polish caption, not the column name.
				Assert.Equal("Nazwa", defs.View.Columns["Name"].Caption);
			}
			finally
			{
				form.Dispose();
				FCommonServer.CloseSession("clasdefs-test", tag);
			}
		}

		[Fact]
		public void ThePickingListGivesTheChosenClasificationAndClosesWithOk()
		{
			string tag;
			Ui.Ok(FCommonServer.OpenSession("classelect-test", false, out tag));
			DaltedorForm form = new DaltedorForm { Text = "Wybór klasyfikacji", Width = 700, Height = 400 };
			Guid second = Guid.NewGuid();
			try
			{
				SelectClasificationsControl select = new SelectClasificationsControl();
				select.DataSupplier = new GivenRows(table =>
				{
					DataSetClasifications.ClasificationsDataTable t = (DataSetClasifications.ClasificationsDataTable)table;
					// Typed rows let every column be set by name, so the order of columns does not
					// matter here.
					DataSetClasifications.ClasificationsRow row = t.NewClasificationsRow();
					row.Id = 7; row.Guid = Guid.NewGuid(); row.ClasificationsDefId = 1; row.Name = "Branże"; row.Owner = ""; row.TableName = "CLAS_7"; row.TypeTable = "Kontrahenci"; row.UseIntFK = true; row.SaveDictValues = false;
					t.AddClasificationsRow(row);
					row = t.NewClasificationsRow();
					// The second row's Guid is kept in second, to be compared with the identifier
					// of the chosen row.
					row.Id = 8; row.Guid = second; row.ClasificationsDefId = 1; row.Name = "Regiony"; row.Owner = ""; row.TableName = "CLAS_8"; row.TypeTable = "Kontrahenci"; row.UseIntFK = true; row.SaveDictValues = false;
					t.AddClasificationsRow(row);
				});
				form.HostControl(select);
				form.Show();
				Ui.Pump();

				Ui.Ok(select.ReadData(null));
				Ui.Pump();
				Assert.Equal(2, select.View.RowCount);
				Assert.Equal("Regiony", select.View.GetRowCellValue(1, "Name"));

				// Focusing row handle 1 selects "Regiony", so SelectedItem should carry its Id 8
				// and its Guid.
				select.View.FocusedRowHandle = 1;
				Ui.Pump();
				IIdentifier chosen = select.SelectedItem;
				Assert.Equal(8, chosen.IntId);
				Assert.Equal(second, chosen.GuidId);

				// OnUse does what the "Wybierz" action does: the hosting form ends up with
				// DialogResult.OK.
				select.OnUse();
				Ui.Pump();
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			finally
			{
				form.Dispose();
				FCommonServer.CloseSession("classelect-test", tag);
			}
		}
	}
}
