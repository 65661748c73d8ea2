using System;
using System.ComponentModel;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Administration.ApplicationLayer.ViewModels
{
    /// <summary>
    /// State of the dialog that repairs the default language of the database users: how to log on
    /// to the server as its administrator (integrated security, or login and password) and the repair
    /// itself, which the caller hands in and which tells whether it succeeded.
    /// </summary>
    public class DatabaseUsersDefaultLanguagesViewModel : INotifyPropertyChanged
    {
        private readonly IShowMessage showMessage;
        private readonly Func<bool, string, string, bool> fixDefaultLanguage;

        private bool integratedSecurity = true;
        private string login = string.Empty;
        private string password = string.Empty;

        public DatabaseUsersDefaultLanguagesViewModel(IShowMessage showMessage, Func<bool, string, string, bool> fixDefaultLanguage)
        {
            this.showMessage = showMessage;
            this.fixDefaultLanguage = fixDefaultLanguage;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IntegratedSecurity
        {
            get { return integratedSecurity; }
            set
            {
                if (integratedSecurity == value) return;
                integratedSecurity = value;
                OnPropertyChanged(nameof(IntegratedSecurity));
            }
        }

        public string Login
        {
            get { return login; }
            set
            {
                if (login == value) return;
                login = value;
                OnPropertyChanged(nameof(Login));
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                if (password == value) return;
                password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        /// <summary>
        /// Runs the repair with the logon given and tells the user how it ended; true when it succeeded.
        /// </summary>
        public bool Fix()
        {
            bool fixedOk = fixDefaultLanguage(IntegratedSecurity, Login, Password);
            if (fixedOk)
                showMessage.ShowMessage("Naprawa domyślnego języka użytkowników bazy danych zakończyła się pomyślnie.");
            else
                showMessage.ShowError("Naprawa domyślnego języka użytkowników bazy danych nie powiodła się.");
            return fixedOk;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
