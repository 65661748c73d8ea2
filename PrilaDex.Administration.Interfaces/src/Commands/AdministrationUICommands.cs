/*
 * Exposes one WPF routed UI command that shows the user login dialog. The command is created once
 * in a static field and returned through a read-only property, so every caller shares the same
 * instance.
 */
using System.Windows.Input;

namespace PrilaDex.Administration.Interfaces.Commands
{
	public static class AdministrationUICommands
	{
		/// <summary>
		/// Komenda pokazująca okno dialogowe logowania użytkownika
		/// </summary>
		public static RoutedUICommand ShowLoginUserDlg
		{
			get { return AdministrationUICommands.showLoginUserDlg; }
		}

		private static RoutedUICommand showLoginUserDlg =
			new RoutedUICommand(@"Pokazuje okno dialogowe logowania użytkownika", "NewContractor", typeof(AdministrationUICommands));
	}
}
