using PrilaDex.Administration.Interfaces;
using PrilaDex.Administration.ApplicationLayer.ViewModels;
using PrilaDex.Administration.ViewLayer.Controls.LogIn;

namespace PrilaDex.Users.Module
{
    /// <summary>
    /// Logowanie użytkownika do wskazanej firmy (okno logowania albo dane podane z zewnątrz).
    /// </summary>
    public partial class UsersExtendedSQLModule
    {
        /// <summary>
        /// Handler żądania logowania do części wspólnej dla wskazanej firmy. Dane logowania podane w
        /// argumentach są użyte bez okna logowania; bez nich użytkownik podaje je w oknie. Po
        /// udanym logowaniu argumenty niosą użyte dane.
        /// </summary>
        private ILoginToCmnResult AdministrationStateManager_LoginToCmnRequested(object sender, LoginToCmnRequiredEventArgs e)
        {
            bool credentialsGiven = e.IntegratedLogin || !string.IsNullOrEmpty(e.UserName);

            model = new LogInViewModel(e.companyInfo)
            {
                UserName = e.UserName,
                Password = e.UserPassword,
                IntegratedLogin = e.IntegratedLogin
            };

            bool result = LoginUser(credentialsGiven, e.companyInfo);

            if (result)
            {
                e.UserName = model.UserName;
                e.UserPassword = model.Password;
                e.IntegratedLogin = model.IntegratedLogin;
            }

            return new LoginToCmnResult { Result = result, IntegratedLogin = model.IntegratedLogin, UserName = model.UserName };
        }

        /// <summary>
        /// Logowanie użytkownika do wskazanej firmy.
        /// </summary>
        /// <param name="silent">
        /// Czy zalogować danymi już zapisanymi w modelu logowania, bez okna logowania.
        /// </param>
        /// <param name="companyInfo">Firma, do której loguje się użytkownik.</param>
        /// <returns>Czy logowanie się powiodło.</returns>
        private bool LoginUser(bool silent, ICompanyInfo companyInfo)
        {
            // The model of an earlier logon to the same company keeps its credentials; any other
            // company gets a fresh one.
            if (model == null || model.Company != companyInfo)
                model = new LogInViewModel(companyInfo);

            model.LoginRequested -= LogInViewModel_LoginRequested;
            model.LoginRequested += LogInViewModel_LoginRequested;

            if (silent)
                return model.LogIn();

            return shellNavigator.ShowDialog(new LogInControl(model), "Logowanie") == true;
        }

        /// <summary>
        /// Wynik logowania do części wspólnej.
        /// </summary>
        private class LoginToCmnResult : ILoginToCmnResult
        {
            public bool Result { get; set; }

            public bool IntegratedLogin { get; set; }

            public string UserName { get; set; }
        }
    }
}
