/*
 * Declares two shared WPF routed UI commands, each built once in a static field and handed out
 * through a read-only property, so every binding and handler sees the same instance.
 */
using System.Windows.Input;

namespace PrilaDex.Users.Interfaces.Commands
{
    public static class UsersUICommands
    {
        /// <summary>
        /// The second argument is the command's name, which differs from the property name; the
        /// owner type is this class.
        /// </summary>
        private static RoutedUICommand showLoginUserDlg = new RoutedUICommand("Pokazuje okno dialogowe logowania użytkownika", "ShowUserLoginControl", typeof(UsersUICommands));
        public static RoutedUICommand ShowLoginUserDlg { get { return showLoginUserDlg; } }

        private static RoutedUICommand logofUser = new RoutedUICommand("Wylogowuje użytkownika", "LogofUser", typeof(UsersUICommands));
        public static RoutedUICommand LogofUser { get { return logofUser; } }

    }
}
