using PrilaDex.Administration.Interfaces;

namespace PrilaDex.Administration.ApplicationLayer.ViewModels
{
    /// <summary>
    /// Model of the logon of a user to one company: the login, the password or integrated logon,
    /// and the logon itself, which is asked of whoever handles LoginRequested (the users module).
    /// </summary>
    public class LogInViewModel
    {
        public LogInViewModel(ICompanyInfo company)
        {
            Company = company;
        }

        public ICompanyInfo Company { get; private set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool IntegratedLogin { get; set; }

        /// <summary>
        /// Set when the company list is to be shown once more (after a company was removed from it).
        /// </summary>
        public bool ShowCompanyList { get; private set; }

        public event LoginRequiredEventHandler LoginRequested;

        /// <summary>
        /// Logs on to the model's company with the model's credentials; false when nobody handles
        /// the logon or it failed.
        /// </summary>
        public bool LogIn()
        {
            var handler = LoginRequested;
            if (handler == null)
                return false;

            return handler(this, new LoginRequiredEventArgs
            {
                Server = Company.ServerName,
                Database = Company.DatabaseName,
                UserName = UserName,
                Password = Password,
                IntegratedLogin = IntegratedLogin
            });
        }

        public void ShowCompanyListOnce()
        {
            ShowCompanyList = true;
        }
    }
}
