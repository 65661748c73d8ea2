/*
 * Backs a password-change dialog. ChangeUserPassword must run first, because it loads the user
 * that Save and HeaderInfo read, and it sets whether the old password is needed. Save checks Error
 * and checks that the two new passwords match. It then calls the repository with or without the
 * old password, raises OnSaveSucceed and shows a message. Failures go to the exception handler, or
 * are shown as a warning when no handler was given.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Cryptography;
using PrilaDex.Common.Wpf.Commands;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Repositories;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;

namespace PrilaDex.Users.ApplicationLayer.ViewModels
{
    public class ChangeUserPasswordViewModel : INotifyPropertyChanged, IDataErrorInfo, IDisposable
    {
        #region FIELDS
        private PrilaDex.Users.Interfaces.DTO.User user;
        private string oldPassword = "";
        private string newPassword1 = "";
        private string newPassword2 = "";
        private PrilaDex.Users.Interfaces.Repositories.IUsersRepository userRepository;
        private ISymmetricCryptographyService cryptoService;
        private IExceptionHandler exceptionHandler;
        private IShowMessage showMessageService;
        private bool isSimpleUser;
        #endregion

        #region CONSTRUCTOR
        public ChangeUserPasswordViewModel(PrilaDex.Users.Interfaces.Repositories.IUsersRepository userRepository, ISymmetricCryptographyService cryptoService, IExceptionHandler exceptionHandler, IShowMessage showMessageService)
        {
            this.userRepository = userRepository;
            this.cryptoService = cryptoService;
            this.exceptionHandler = exceptionHandler;
            this.showMessageService = showMessageService;            
        }
        #endregion

        #region METHODS

        public void ChangeUserPassword(int userId, bool isSimpleUser)
        {
            // The login is found by id among all users, and then the full user is fetched by that
            // login. If no user has the id, FirstOrDefault yields null and reading Login throws
            // NullReferenceException.
            var userLogin = this.userRepository.GetAllUsers().Where(k => k.Id == userId).FirstOrDefault().Login;
            user = userRepository.GetUser(userLogin);
            // Setting the property rather than the field raises the change notification for bound
            // views.
            IsSimpleUser = isSimpleUser;
        }
        #endregion

        #region PROPERTIES

        public string OldPassword
        {
            get { return oldPassword; }
            set
            {
                if (oldPassword != value)
                {
                    oldPassword = value;
                    OnPropertyChanged("OldPassword");
                }
            }
        }

        public string NewPassword1
        {
            get { return newPassword1; }
            set
            {
                if (newPassword1 != value)
                {
                    newPassword1 = value;
                    OnPropertyChanged("NewPassword1");
                    // Both fields are announced, so bindings on either one refresh whenever one of
                    // the pair changes.
                    OnPropertyChanged("NewPassword2");
                }
            }
        }

        public string NewPassword2
        {
            get { return newPassword2; }
            set
            {
                if (newPassword2 != value)
                {
                    newPassword2 = value;
                    OnPropertyChanged("NewPassword1");
                    OnPropertyChanged("NewPassword2");
                }
            }
        }

        public bool IsValidPassword()
        {
            // string.Equals is ordinal and case-sensitive, so "Abc" and "abc" count as different.
            if (this.NewPassword1.Equals(this.NewPassword2))
                return true;

            return false;
        }
        #endregion

        #region PROPERTIES
        public ICommand SaveCommand
        {
            // A new RelayCommand is built on every get. CanSave always returns true, so the
            // command is always enabled.
            get { return new RelayCommand(p => { Save(); }, p => { return CanSave(); }); }
        }
        #endregion

        public bool Save()
        {
            // Each failing check shows an error and returns false before the repository is called.
            var error = this.Error;
            if (!string.IsNullOrWhiteSpace(error))
            {
                this.showMessageService.ShowError(error);
                return false;
            }
            if (!this.IsValidPassword())
            {
                this.showMessageService.ShowError("Podane hasła nie są zgodne.");
                return false;
            }

            try
            {
                // Non-simple users get the new password set from the login alone. Simple users
                // pass the old password as well.
                if (!this.IsSimpleUser)
                {
                    this.userRepository.ChangePassword(this.user.Login, this.NewPassword1);
                }
                else
                {
                    this.userRepository.ChangePassword(this.user.Login, this.OldPassword, this.NewPassword1);
                }
                // OnSaveSucceed subscribers are notified before the success message is shown.
                SaveSucceed();
                this.showMessageService.ShowMessage("Zmiana hasła zakończyła się pomyślnie.");
                return true;
            }
            catch (Exception ex)
            {
                // The constructor does not check exceptionHandler, so it may be null. In that case
                // the exception message is shown as a warning instead.
                if (this.exceptionHandler != null)
                {

                    this.exceptionHandler.HandleException(ex);
                }
                else
                {
                    this.showMessageService.ShowWarning(ex.Message);
                }

                return false;
            }
        }

        #region -- MEMBERS : IDataErrorInfo --

        public string Error
        {
            get
            {
                var builder = new StringBuilder();

                // TrimEnd drops trailing whitespace, such as newlines left after appended lines.
                return builder.ToString().TrimEnd();
            }
        }

        public bool CanSave()
        {
            return true;
        }

        public event Action OnSaveSucceed;

        private void SaveSucceed()
        {
            // An event with no subscribers is null, so it is checked before it is invoked.
            if (this.OnSaveSucceed != null)
                this.OnSaveSucceed();
        }

        public string this[string columnName]
        {
            // Every column reports an empty string, so no field shows a per-property error.
            get { return string.Empty; }
        }
        #endregion

        #region HEADERS

        public string HeaderInfo
        {
            get
            {
                // This throws if it is read before ChangeUserPassword has loaded the user.
                return "Zmiana hasła użytkownika: " + user.Login;
            }
        }

        public string Header
        {
            get
            {
                return "Zmiana hasła";
            }
        }
        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsSimpleUser
        {
            get
            {
                return this.isSimpleUser;
            }
            set
            {
                // The guard raises a notification only when the value actually changes.
                if (this.isSimpleUser != value)
                {
                    this.isSimpleUser = value;
                    this.OnPropertyChanged("IsSimpleUser");
                }
            }
        }

        #region DISPOSE
        public void Dispose()
        {
        }
        #endregion
    }
}
