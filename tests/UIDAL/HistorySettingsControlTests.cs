/*
 * Registers a one-table data set whose table asks for update history, builds the history settings
 * control, and reads its list twice through NewData, expecting one row both times. The data set is
 * removed from the DAL in finally so later tests do not see it.
 */
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.DAL;
using Backend.Tests.UI;
using Xunit;

namespace Backend.Tests.UIDAL
{
	/// <summary>
	/// The data history settings of Lorvomex.Common.UI.DAL over a data set the test registers with the DAL (no database):
	/// the tables it lists.
	/// </summary>
	[Collection("sessions")]
	public class HistorySettingsControlTests
	{
		[Fact]
		public void EachTableWithHistoryIsListedOnceAlsoAfterTheListIsMadeAgain()
		{
			Ui.InSession("historysettings-test", () =>
			{
				DataSet dataSet = new DataSet("HistoryTest");
				DataTable orders = dataSet.Tables.Add("HT_Orders");
				// The attribute marks the table as owned, DAL-managed and persistent with
				// HistoryType.Updated, which makes it a table with history.
				orders.ExtendedProperties["ExtendedAttribute"] = new DALExtendedPropAttribute
				{
					Owner = true, DalManaged = true, Persistent = true, ProvideHistory = HistoryType.Updated
				};
				Ui.Ok(FDALInstaller.RegisterDataSet(dataSet, false));

				HistorySettingsControl control = new HistorySettingsControl();
				try
				{
					ColumnView view = (ColumnView)Ui.Find<GridControl>(control).MainView;
					Ui.Ok(control.NewData(null));
					// One row holds only if this table is the sole one with history among the
					// registered data sets.
					Assert.Equal(1, view.RowCount);
					// Rebuilding the list must not append a second row for the same table.
					Ui.Ok(control.NewData(null));
					Assert.Equal(1, view.RowCount);
				}
				finally
				{
					control.Dispose();
					FDALInstaller.RemoveDataSet(dataSet);
				}
			});
		}
	}
}
