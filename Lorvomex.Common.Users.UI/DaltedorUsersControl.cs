using System;
using System.Collections.Generic;
using System.ComponentModel;

using DevExpress.XtraGrid.Columns;

using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Users.UI
{
	/// <summary>
	/// Lista użytkowników (FUsers): login, opis, blokada i okres aktywności. Lista jest czytana przy
	/// odczycie danych kontrolki; usunięcie wiersza usuwa użytkownika przez FUsers.RemoveUser.
	/// </summary>
	public class DaltedorUsersControl : DaltedorMasterGrid
	{
		private readonly BindingList<IUser> users = new BindingList<IUser>();

		protected GridColumn gridColumnLogin;
		protected GridColumn gridColumnDescription;
		protected GridColumn gridColumnDisabled;
		protected GridColumn gridColumnActiveFrom;
		protected GridColumn gridColumnActiveTo;

		public DaltedorUsersControl()
		{
			SetupGridView();
			ControlDataObject = users;
		}

		private void SetupGridView()
		{
			View.Columns.Clear();

			gridColumnLogin = AddColumn("Użytkownik", "LoginName", 0, true);
			gridColumnLogin.SortIndex = 0;
			gridColumnLogin.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			gridColumnDescription = AddColumn("Opis", "Description", 1, true);
			gridColumnDisabled = AddColumn("Zablokowany", "Disabled", 2, true);
			gridColumnActiveFrom = AddColumn("Aktywny od", "ActiveFrom", 3, true);
			gridColumnActiveTo = AddColumn("Aktywny do", "ActiveTo", 4, true);
		}

		/// <summary>
		/// Dodaje do widoku kolumnę tylko do odczytu.
		/// </summary>
		protected GridColumn AddColumn(string caption, string fieldName, int visibleIndex, bool visible)
		{
			GridColumn column = new GridColumn();
			column.Caption = caption;
			column.FieldName = fieldName;
			column.OptionsColumn.AllowEdit = false;
			column.Visible = visible;
			column.VisibleIndex = visibleIndex;
			View.Columns.Add(column);
			return column;
		}

		/// <summary>
		/// Użytkownicy na liście.
		/// </summary>
		protected BindingList<IUser> Users
		{
			get { return users; }
		}

		protected override object PrepareDataObject()
		{
			return users;
		}

		protected override string GetDataName(Object data)
		{
			return "Users";
		}

		/// <summary>
		/// Czyta wszystkich użytkowników i pokazuje ich na liście.
		/// </summary>
		public override IResult ReadData(ReadDataParameters readParams)
		{
			CResult result = new CResult("Odczyt listy użytkowników");
			try
			{
				IList<IUser> read;
				if (!result.Check(FUsers.Filter.All(out read)).Success)
					return result;
				users.Clear();
				foreach (IUser user in read)
					users.Add(user);
				result.Check(base.ReadData(readParams));
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Usuwa bieżącego użytkownika (FUsers.RemoveUser) i jego wiersz.
		/// </summary>
		public override bool OnDeleteRow()
		{
			IUser user = CurrentRowData as IUser;
			if (user == null)
				return false;
			string outMsg;
			if (!MayDelete(out outMsg) || !AskMayDelete())
				return false;
			if (!HandleResult(FUsers.RemoveUser(user.Id)))
				return false;
			users.Remove(user);
			ManageToolStripState();
			return true;
		}
	}
}
