using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Modules.DALPlugin.MSSQL.UI;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	/// <summary>
	/// Control of the first page of the company dividing wizard (CheckAppUser4DividePage): the user of
	/// the program who divides the company logs on to it (TryAppUserCtrl). Dividing is an
	/// administrator's operation, so the user must hold the administrator role; a user who passes is
	/// kept in DividingCompanyScope for the pages that follow.
	/// </summary>
	public class CheckAppUser4DivideCtrl : DaltedorUIControl
	{
		private readonly TryAppUserCtrl tryAppUserCtrl;

		public CheckAppUser4DivideCtrl()
		{
			this.tryAppUserCtrl = new TryAppUserCtrl();
			this.tryAppUserCtrl.Dock = DockStyle.Fill;
			this.tryAppUserCtrl.Check4Admin = true;
			if (DividingCompanyScope.Instance != null)
				this.tryAppUserCtrl.TryingCompanyName = DividingCompanyScope.Instance.FirmName;
			this.Controls.Add(this.tryAppUserCtrl);
		}

		/// <summary>
		/// Tries the entered user against the company (see TryAppUserCtrl.Validate).
		/// </summary>
		public IResult Validate(out bool valid)
		{
			return this.tryAppUserCtrl.Validate(out valid);
		}
	}
}
