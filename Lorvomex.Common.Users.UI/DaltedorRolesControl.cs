using System;
using System.ComponentModel;

using DevExpress.XtraGrid.Columns;

using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Users.UI
{
	/// <summary>
	/// Lista zestawów praw (ról, FRoles): nazwa, opis, rola systemowa i globalna. Lista jest czytana przy
	/// odczycie danych kontrolki; usunięcie wiersza usuwa rolę przez FRoles.RemoveRole (role systemowe
	/// i rola administratora zostają: odmawia FRoles).
	/// </summary>
	public class DaltedorRolesControl : DaltedorMasterGrid
	{
		private readonly BindingList<IRole> roles = new BindingList<IRole>();

		public DaltedorRolesControl()
		{
			SetupGridView();
			ControlDataObject = roles;
		}

		private void SetupGridView()
		{
			View.Columns.Clear();
			AddColumn("Nazwa", "Name", 0).SortIndex = 0;
			AddColumn("Opis", "Description", 1);
			AddColumn("Systemowa", "SystemRole", 2);
			AddColumn("Globalna", "GlobalRole", 3);
		}

		private GridColumn AddColumn(string caption, string fieldName, int visibleIndex)
		{
			GridColumn column = new GridColumn();
			column.Caption = caption;
			column.FieldName = fieldName;
			column.OptionsColumn.AllowEdit = false;
			column.Visible = true;
			column.VisibleIndex = visibleIndex;
			View.Columns.Add(column);
			return column;
		}

		protected override object PrepareDataObject()
		{
			return roles;
		}

		protected override string GetDataName(Object data)
		{
			return "Roles";
		}

		/// <summary>
		/// Czyta wszystkie role (bez ukrytych przez obsługę RolesReading) i pokazuje je na liście.
		/// </summary>
		public override IResult ReadData(ReadDataParameters readParams)
		{
			CResult result = new CResult("Odczyt listy zestawów praw");
			try
			{
				DREnumerable<CRole> read;
				if (!result.Check(FRoles.GetRoles(out read)).Success)
					return result;
				roles.Clear();
				using (read)
				{
					foreach (CRole role in read)
						roles.Add(role);
				}
				result.Check(base.ReadData(readParams));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Usuwa bieżącą rolę (FRoles.RemoveRole) i jej wiersz.
		/// </summary>
		public override bool OnDeleteRow()
		{
			IRole role = CurrentRowData as IRole;
			if (role == null)
				return false;
			string outMsg;
			if (!MayDelete(out outMsg) || !AskMayDelete())
				return false;
			if (!HandleResult(FRoles.RemoveRole(role)))
				return false;
			roles.Remove(role);
			ManageToolStripState();
			return true;
		}
	}
}
