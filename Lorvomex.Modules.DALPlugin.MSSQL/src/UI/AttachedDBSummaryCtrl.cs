using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
	/// <summary>
	/// Control of the last page of the attach wizard (AttachedDBSummaryPage): the attached database
	/// (server and database), the company (name, NIP, Regon) and the modules registered in the
	/// attached database.
	/// </summary>
	public class AttachedDBSummaryCtrl : DaltedorUIControl
	{
		private readonly TextBox dbInfoTextBox = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Top, Height = 40 };
		private readonly TextBox companyInfoTextBox = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Top, Height = 55 };
		private readonly ListBox modulesListBox = new ListBox { Dock = DockStyle.Fill };

		public AttachedDBSummaryCtrl()
		{
			Controls.Add(modulesListBox);
			Controls.Add(new Label { Text = "Moduły:", Dock = DockStyle.Top, Height = 18 });
			Controls.Add(companyInfoTextBox);
			Controls.Add(new Label { Text = "Firma:", Dock = DockStyle.Top, Height = 18 });
			Controls.Add(dbInfoTextBox);
			Controls.Add(new Label { Text = "Baza danych:", Dock = DockStyle.Top, Height = 18 });
		}

		/// <summary>
		/// The attached database (server and database name).
		/// </summary>
		public string DBInfo
		{
			set { dbInfoTextBox.Text = value; }
		}

		/// <summary>
		/// The company of the attached database (name, NIP, Regon).
		/// </summary>
		public string CompanyInfo
		{
			set { companyInfoTextBox.Text = value; }
		}

		/// <summary>
		/// Lists the modules registered in the attached database, with their versions.
		/// </summary>
		public IResult LoadModules()
		{
			CResult result = new CResult("Moduły dołączonej bazy danych");
			try
			{
				modulesListBox.Items.Clear();
				IList<IRegisteredModule> modules;
				if (result.Check(FModulesVersions.GetRegisteredModules(out modules)).Success && modules != null)
				{
					foreach (IRegisteredModule module in modules)
						modulesListBox.Items.Add(EVRIVIKUtility.FormatString("{0} ({1}) {2}", module.Name, module.Code, module.Version));
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}
	}
}
