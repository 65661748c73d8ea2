using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Users;
using PrilaDex.BankTransfer.Service;

namespace PrilaDex.BankTransfer.UI.BankAccounts
{
	/// <summary>
	/// Users tab of a bank account: every user with a check box of access to the account (the bank accounts access
	/// operation of FCompanyBankAccounts on the account's dictionary element). Ticking and clearing boxes is kept
	/// until SaveChanges grants or denies the access, or CancelChanges puts the boxes back; each change raises
	/// PropertyChanged.
	/// </summary>
	public class BankAccountsUserPermissionsControl : DaltedorMasterGrid, INotifyPropertyChanged
	{
		/// <summary>
		/// One row: a user and whether the user has access to the account (as read, and as ticked).
		/// </summary>
		public class UserAccess
		{
			internal UserAccess(IUser user, bool access)
			{
				User = user;
				Access = ReadAccess = access;
			}

			internal IUser User { get; private set; }
			internal bool ReadAccess { get; set; }

			public string LoginName { get { return User.LoginName; } }
			public string Description { get { return User.Description; } }
			public bool Access { get; set; }
		}

		private readonly BindingList<UserAccess> rows = new BindingList<UserAccess>();
		private IBankAccount bankAccount;

		public BankAccountsUserPermissionsControl()
		{
			View.Columns.Clear();
			AddColumn("Użytkownik", "LoginName", 0, false);
			AddColumn("Opis", "Description", 1, false);
			AddColumn("Dostęp", "Access", 2, true);
			View.CellValueChanged += View_CellValueChanged;
			ControlDataObject = rows;
		}

		private GridColumn AddColumn(string caption, string fieldName, int visibleIndex, bool allowEdit)
		{
			GridColumn column = new GridColumn();
			column.Caption = caption;
			column.FieldName = fieldName;
			column.OptionsColumn.AllowEdit = allowEdit;
			column.Visible = true;
			column.VisibleIndex = visibleIndex;
			View.Columns.Add(column);
			return column;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The account whose users are shown (read by ReadData).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IBankAccount BankAccount
		{
			get { return bankAccount; }
			set { bankAccount = value; }
		}

		protected override object PrepareDataObject()
		{
			return rows;
		}

		protected override string GetDataName(Object data)
		{
			return "BankAccountUsers";
		}

		/// <summary>
		/// Reads all users and whether each has access to the account; an account not yet in the dictionary shows
		/// no users.
		/// </summary>
		public IResult ReadData()
		{
			CResult result = new CResult("Odczyt użytkowników rachunku bankowego");
			try
			{
				rows.Clear();
				if (bankAccount != null && bankAccount.Element != null && !CIdentifier.IsNullOrEmpty(bankAccount.Element.Id))
				{
					IList<IUser> users;
					if (!result.Check(FUsers.Filter.All(out users)).Success)
						return result;
					foreach (IUser user in users)
					{
						bool access;
						if (!result.Check(FPermissions.VerifyAccessToElement(user.Id, bankAccount.Element.Id, AccessOperation, out access)).Success)
							return result;
						rows.Add(new UserAccess(user, access));
					}
				}
				RefreshView();
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			return result;
		}

		/// <summary>
		/// Whether any access box differs from what was read.
		/// </summary>
		public bool IsDataChanged()
		{
			return rows.Any(r => r.Access != r.ReadAccess);
		}

		/// <summary>
		/// Puts the access boxes back as they were read.
		/// </summary>
		public void CancelChanges()
		{
			EndEditor();
			foreach (UserAccess row in rows)
				row.Access = row.ReadAccess;
			RefreshView();
		}

		/// <summary>
		/// Grants the access to the users ticked and denies it to those cleared since reading.
		/// </summary>
		public override bool SaveChanges()
		{
			EndEditor();
			if (bankAccount == null || bankAccount.Element == null || !IsDataChanged())
				return true;

			IIdentifier[] elements = new IIdentifier[] { bankAccount.Element.Id };
			IIdentifier[] operations = new IIdentifier[] { AccessOperation };
			List<UserAccess> granted = rows.Where(r => r.Access && !r.ReadAccess).ToList();
			List<UserAccess> denied = rows.Where(r => !r.Access && r.ReadAccess).ToList();

			CResult result = new CResult("Zapis użytkowników rachunku bankowego");
			if (granted.Count > 0)
				result.Check(FPermissions.GrantAccessToElement(granted.Select(r => r.User.Id).ToArray(), elements, operations));
			if (result.Success && denied.Count > 0)
				result.Check(FPermissions.DenyAccessToElement(denied.Select(r => r.User.Id).ToArray(), elements, operations));
			if (!HandleResult(result))
				return false;

			foreach (UserAccess row in rows)
				row.ReadAccess = row.Access;
			return true;
		}

		private static IIdentifier AccessOperation
		{
			get { return new CIdentifier(FCompanyBankAccounts.BankAccountsAccessOperationGuid); }
		}

		private void View_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs("Access"));
		}
	}
}
