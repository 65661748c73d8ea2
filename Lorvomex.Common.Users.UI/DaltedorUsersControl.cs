/*
 * Lists all users in a read-only grid sorted by login and lets the user add and delete them.
 * ReadData refills the users binding list from FUsers.Filter.All. Adding opens NewUserForm, saves
 * a new CUser through FUsers.SaveUser and then rereads the whole list. Deleting removes the
 * current user through FUsers.RemoveUser and drops only that row. Subclasses reach the list
 * through Users and the columns through the protected fields, and NewUserForm closes with OK only
 * for a non-empty login and a matching password confirmation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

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
		/// <summary>
		/// The grid is bound to this instance, so the list is refilled in place and never replaced.
		/// </summary>
		private readonly BindingList<IUser> users = new BindingList<IUser>();

		/// <summary>
		/// The columns are kept in protected fields so that subclasses can change them after
		/// SetupGridView has run.
		/// </summary>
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
			// A column added with visible false still stays in View.Columns and can be shown
			// later.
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
				// If the read fails, the method returns early and the grid keeps its previous
				// rows.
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
		/// Dodaje użytkownika: login, opis i hasło z okna NewUserForm, logowanie standardowe, aktywny
		/// bez ograniczeń czasu; zapis przez FUsers.SaveUser (jak AddUser modelu obiektowego).
		/// </summary>
		public override bool OnAddNewRow()
		{
			string outMsg;
			// The message from MayAdd is not used; a refusal just cancels the add.
			if (!MayAdd(out outMsg))
				return false;
			EndEditor();
			using (NewUserForm form = new NewUserForm())
			{
				// Closing the dialog in any way other than OK saves nothing and returns false.
				if (form.ShowDialog(this) != DialogResult.OK)
					return false;
				IUser user = new CUser(form.LoginName, form.Description, false, UserAuthenticationMode.UsingStandardLogon,
					EVRIVIKDateTime.MinValue, EVRIVIKDateTime.MaxValue, form.Password, new Dictionary<string, object>());
				// If the save fails, the list is not reread and the method returns false.
				if (!HandleResult(FUsers.SaveUser(user)))
					return false;
			}
			// The whole list is reread instead of adding the new object, so the grid shows the
			// user as FUsers stored it.
			return ReadDataHR();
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
			// Because of short-circuiting, the confirmation is asked only when deleting is
			// allowed.
			if (!MayDelete(out outMsg) || !AskMayDelete())
				return false;
			// If the removal fails, the row stays in the list.
			if (!HandleResult(FUsers.RemoveUser(user.Id)))
				return false;
			// The row is removed by reference, and ManageToolStripState is called because the
			// current row has changed.
			users.Remove(user);
			ManageToolStripState();
			return true;
		}
	}

	/// <summary>
	/// Okno nowego użytkownika: login, opis, hasło i jego powtórzenie. OK tylko przy niepustym loginie
	/// i zgodnym powtórzeniu hasła.
	/// </summary>
	internal sealed class NewUserForm : DaltedorForm
	{
		private readonly TextBox loginBox = new TextBox();
		private readonly TextBox descriptionBox = new TextBox();
		private readonly TextBox passwordBox = new TextBox { UseSystemPasswordChar = true };
		private readonly TextBox confirmBox = new TextBox { UseSystemPasswordChar = true };

		public NewUserForm()
		{
			Text = "Nowy użytkownik";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new System.Drawing.Size(320, 170);

			AddField("Login:", loginBox, 0);
			AddField("Opis:", descriptionBox, 1);
			AddField("Hasło:", passwordBox, 2);
			AddField("Powtórz hasło:", confirmBox, 3);

			Button ok = new Button { Text = "OK" };
			ok.SetBounds(149, 135, 75, 25);
			ok.Click += new EventHandler(OnOk);
			Button cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
			cancel.SetBounds(230, 135, 75, 25);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private void AddField(string caption, TextBox box, int row)
		{
			// Each row is 28 px lower than the one before; row 3, for example, puts its label at
			// top 15+84=99 and its box at 12+84=96.
			Controls.Add(new Label { Text = caption, Left = 12, Top = 15 + row * 28, Width = 110 });
			box.SetBounds(130, 12 + row * 28, 175, 20);
			Controls.Add(box);
		}

		/// <summary>
		/// The login is trimmed, so a login of only spaces counts as empty in OnOk and is saved
		/// without its outer spaces.
		/// </summary>
		public string LoginName { get { return loginBox.Text.Trim(); } }
		public string Description { get { return descriptionBox.Text; } }
		/// <summary>
		/// The password is not trimmed, so spaces in it count.
		/// </summary>
		public string Password { get { return passwordBox.Text; } }

		private void OnOk(object sender, EventArgs e)
		{
			if (LoginName.Length == 0)
			{
				UserInteraction.ShowErrorMessage("Podaj login użytkownika.");
				return;
			}
			// An empty password passes this check when the confirmation is also empty.
			if (passwordBox.Text != confirmBox.Text)
			{
				UserInteraction.ShowErrorMessage("Hasło i jego powtórzenie nie są zgodne.");
				return;
			}
			// The OK button has no DialogResult of its own, so the dialog ends with OK only here,
			// after both checks pass.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
