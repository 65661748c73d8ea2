/*
 * Shows a read-only grid of the logons that are still open, meaning their logout time is at or
 * after now, one row each with the user's login, machine, process id and logon time. ReadData
 * reads those rows from the LoggedOnUsers table through the DAL and reads all users through
 * FUsers.Filter.All to turn user ids into logins. It then refills the logons binding list, which
 * the constructor and PrepareDataObject both hand to the grid. Deleting is always refused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using DevExpress.XtraGrid.Columns;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Users.UI
{
	/// <summary>
	/// Zalogowani użytkownicy: otwarte logowania (wiersze LoggedOnUsers, których LogoutTime nie minął,
	/// jak je liczy FLoginService.GetLoggedOnUserCount): użytkownik, komputer, proces i czas zalogowania.
	/// Lista tylko do odczytu.
	/// </summary>
	public class DaltedorLoggedOnUsers : DaltedorMasterGrid
	{
		/// <summary>
		/// Wiersz listy: jedno otwarte logowanie.
		/// </summary>
		public class LoggedOnUser
		{
			public string LoginName { get; set; }
			public string Machine { get; set; }
			public int ProcessId { get; set; }
			public DateTime LogonTime { get; set; }
		}

		/// <summary>
		/// The grid is bound to this one list instance, so ReadData clears and refills it in place
		/// and never replaces it.
		/// </summary>
		private readonly BindingList<LoggedOnUser> logons = new BindingList<LoggedOnUser>();

		public DaltedorLoggedOnUsers()
		{
			// Clearing first leaves only these four columns, and each field name must match a
			// LoggedOnUser property for the grid to show its value.
			View.Columns.Clear();
			AddColumn("Użytkownik", "LoginName", 0).SortIndex = 0;
			AddColumn("Komputer", "Machine", 1);
			AddColumn("Proces", "ProcessId", 2);
			AddColumn("Zalogowany od", "LogonTime", 3);
			ControlDataObject = logons;
		}

		private GridColumn AddColumn(string caption, string fieldName, int visibleIndex)
		{
			GridColumn column = new GridColumn();
			column.Caption = caption;
			column.FieldName = fieldName;
			// With editing off in every column, the list stays read-only.
			column.OptionsColumn.AllowEdit = false;
			column.Visible = true;
			column.VisibleIndex = visibleIndex;
			View.Columns.Add(column);
			return column;
		}

		protected override object PrepareDataObject()
		{
			return logons;
		}

		protected override string GetDataName(Object data)
		{
			return "LoggedOnUsers";
		}

		public override bool MayDelete(out string outMsg)
		{
			outMsg = null;
			// Returning false with no message means the delete action is never allowed here.
			return false;
		}

		/// <summary>
		/// Czyta otwarte logowania; login użytkownika bierze z listy użytkowników (FUsers).
		/// </summary>
		public override IResult ReadData(ReadDataParameters readParams)
		{
			CResult result = new CResult("Odczyt listy zalogowanych użytkowników");
			try
			{
				DSUsers.LoggedOnUsersDataTable table = new DSUsers.LoggedOnUsersDataTable();
				// The condition LogoutTime >= now selects the logons that are still open; if the
				// read fails, the error stays in the result and the grid keeps its previous rows.
				if (!result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table,
					new CCondition(table.LogoutTimeColumn, SSOperationType.GreaterOrEqual, EVRIVIKDateTime.Now)))).Success)
					return result;

				IList<IUser> users;
				if (!result.Check(FUsers.Filter.All(out users)).Success)
					return result;
				// Filling through the indexer means a duplicate user id makes the later login win,
				// with no exception.
				Dictionary<int, string> logins = new Dictionary<int, string>();
				foreach (IUser user in users)
					logins[user.Id.IntId] = user.LoginName;

				logons.Clear();
				foreach (DSUsers.LoggedOnUsersRow row in table)
				{
					string login;
					// For a UserId with no matching user, TryGetValue leaves login null, and the
					// row still shows with an empty user column.
					logins.TryGetValue(row.UserId, out login);
					logons.Add(new LoggedOnUser { LoginName = login, Machine = row.Machine, ProcessId = row.ProcessId, LogonTime = row.LogonTime });
				}
				result.Check(base.ReadData(readParams));
			}
			catch (Exception ex)
			{
				// Exceptions are collected in the result instead of being thrown to the caller.
				result.Add(ex);
			}
			return result;
		}
	}
}
