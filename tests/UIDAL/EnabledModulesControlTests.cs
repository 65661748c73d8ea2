using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Lorvomex.Common.Application;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.DAL;
using Backend.Tests.UI;
using Xunit;

namespace Backend.Tests.UIDAL
{
	/// <summary>
	/// The administrator's list of enabled modules of Lorvomex.Common.UI.DAL, made outside a company (no data read):
	/// what it lets the user change.
	/// </summary>
	[Collection("sessions")]
	public class EnabledModulesControlTests
	{
		[Fact]
		public void WithNoCompanyLoggedOnTheEnabledColumnIsEditableAndSavingIsOffered()
		{
			Ui.InSession("enabledmodules-test", () =>
			{
				Assert.NotEqual(ApplicationState.FirmLoggedOn, FApplication.State);
				EnabledModulesControl control = new EnabledModulesControl(null);
				try
				{
					GridView view = (GridView)Ui.Find<GridControl>(control).MainView;
					Assert.True(view.Columns["Enabled"].OptionsColumn.AllowEdit);
					Assert.Contains(control.GetToolbarItems(), i => i.Text == "Zapisz");
				}
				finally
				{
					control.Dispose();
				}
			});
		}
	}
}
