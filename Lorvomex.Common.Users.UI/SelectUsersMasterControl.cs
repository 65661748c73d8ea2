using System.Collections.Generic;

using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Users.UI
{
	/// <summary>
	/// Okno wyboru użytkowników: lista użytkowników z wyborem wielu wierszy, przyciski Wybierz i Zamknij
	/// (Wybierz zamyka okno z wynikiem OK); SelectedUsers to zaznaczeni użytkownicy. Użytkowników się tu
	/// nie dodaje ani nie usuwa.
	/// </summary>
	public class SelectUsersMasterControl : DaltedorUsersControl
	{
		public SelectUsersMasterControl()
		{
			View.OptionsSelection.MultiSelect = true;
			WorkAsSelectionWindow = WorkAsSelectionWindowMode.Single;
		}

		/// <summary>
		/// Zaznaczeni użytkownicy (pusta tablica, gdy nikt nie jest zaznaczony).
		/// </summary>
		public IUser[] SelectedUsers
		{
			get
			{
				List<IUser> selected = new List<IUser>();
				int[] rows = View.GetSelectedRows();
				if (rows != null)
				{
					foreach (int row in rows)
					{
						IUser user = View.GetRow(row) as IUser;
						if (user != null)
							selected.Add(user);
					}
				}
				return selected.ToArray();
			}
		}

		public override bool MayAdd(out string outMsg)
		{
			outMsg = null;
			return false;
		}

		public override bool MayDelete(out string outMsg)
		{
			outMsg = null;
			return false;
		}
	}
}
