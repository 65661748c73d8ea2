/*
 * Opens the dialog for repairing the default language of database users. It builds a view model
 * with the message service and a repair delegate, then shows it through the shell navigator sized
 * to its content rather than with the default layout. The delegate is the view model's only link
 * to FDatabase.
 */
using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.ApplicationLayer.ViewModels;
using PrilaDex.Administration.ViewLayer.Controls.DatabaseUsersDefaultLanguages;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Interfaces;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace PrilaDex.Administration.SQL.Module.Providers
{
    public class DatabaseUsersDefaultLanguageUIService : IDatabaseUsersDefaultLanguageUIService
    {
        public DatabaseUsersDefaultLanguageUIService(IShellNavigator shellNavigator, IShowMessage showMessage)
        {
            this.shellNavigator = shellNavigator;
            this.showMessage = showMessage;
        }

        private readonly IShowMessage showMessage;

        private readonly IShellNavigator shellNavigator;

        /// <summary>
        /// Metoda obsługi RPjD - Naprawa domyślnego języka użytkowników bazy danych
        /// </summary>
        public void FixDatabaseUsersDefaultLanguage()
        {
            var viewModel = new DatabaseUsersDefaultLanguagesViewModel(this.showMessage,
                (integrated, login, pwd) => !FDatabase.FixDBUsersDefaultLanguage(integrated, login, pwd).HasErrors());

            shellNavigator.ShowDialog(new DatabaseUsersDefaultLanguages(viewModel), "Naprawa domyślnego języka użytkowników bazy danych", WindowLayoutType.FitToContent);
        }
    }
}
