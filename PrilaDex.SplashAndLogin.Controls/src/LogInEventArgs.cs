/*
 * Carries one login attempt from the login view model to its handler and back: the chosen company,
 * the credentials or integrated mode, and a Result flag that the handler sets. Callers use the two
 * factory methods, which fix the mode so that the constructor's checks hold.
 */
using System;

namespace PrilaDex.SplashAndLogin.Controls
{
  public class LogInEventArgs : EventArgs
  {
    public LogInCompanyInfo Company { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public bool IntegratedLogin { get; set; }
    public virtual bool AllowSelectCompanies { get; set; }
    /// <summary>
    /// Starts false, and LogInViewModel closes the dialog only if the handler sets this to true.
    /// </summary>
    public bool Result { get; set; }

    /// <summary>
    /// The company is required. In integrated mode both credentials must be null, while user mode
    /// accepts any values, including null.
    /// </summary>
    protected LogInEventArgs(LogInCompanyInfo company, bool integratedLogin,
      string userName, string password, bool allowSelectCompanies)
    {
      if (company == null)
        throw new ArgumentNullException("company");
      if (integratedLogin)
      {
        if (userName != null)
          throw new ArgumentException("If IntegratedLogin, both userName and password must be null");
        if (password != null)
          throw new ArgumentException("If IntegratedLogin, both userName and password must be null");
      }

      Company = company;
      IntegratedLogin = integratedLogin;
      UserName = userName;
      Password = password;
      AllowSelectCompanies = allowSelectCompanies;
    }

    public static LogInEventArgs CreateIntegrated(LogInCompanyInfo company, bool allowSelectCompanies)
    {
      return new LogInEventArgs(company, integratedLogin: true, userName: null, password: null,
        allowSelectCompanies: allowSelectCompanies);
    }

    public static LogInEventArgs CreateForUser(LogInCompanyInfo company, string userName, string password, bool allowSelectCompanies)
    {
      return new LogInEventArgs(company, integratedLogin: false, userName: userName, password: password,
        allowSelectCompanies: allowSelectCompanies);
    }
  }
}
