/*
 * Backs a login dialog as a DevExpress POCO view model, so its virtual properties, On...Changed
 * hooks and the CanLogIn/LogIn pair follow that library's conventions for change notification and
 * commands. The constructors check their inputs and preset the company, user name and integrated
 * mode from the last session. LogIn packs the current state into LogInEventArgs and calls the
 * supplied handler synchronously. It closes the dialog through DialogResult only when the handler
 * reports success.
 */
using DevExpress.Mvvm.POCO;
using PrilaDex.Common.Styles.Generic.Commons;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Principal;
using System.Windows;

namespace PrilaDex.SplashAndLogin.Controls
{
  public class LogInViewModel
  {
    private static TraceSource TraceSource = new TraceSource(typeof(LogInViewModel).FullName);

    /// <summary>
    /// Stays null while the dialog is open; LogIn sets it to true on success and Cancel sets it to
    /// false.
    /// </summary>
    public virtual bool? DialogResult { get; set; }

    public string ShortModuleName { get; set; }

    public string Version { get; set; }

    public virtual IEnumerable<LogInCompanyInfo> Companies { get; set; }

    public virtual LogInCompanyInfo Company { get; set; }

    public virtual string UserName { get; set; }

    public virtual string Password { get; set; }

    public virtual bool IntegratedLogin { get; set; }

    public virtual bool UseWaitCursor { get; set; }

    public virtual bool IntegratedLoginPossible { get; set; }

    public virtual bool AllowSelectCompanies { get; set; }

    /// <summary>
    /// Passes an empty version and allows company selection.
    /// </summary>
    public LogInViewModel(string shortModuleName, IEnumerable<LogInCompanyInfo> companies, LogInCompanyInfo lastSelectedCompany,
                          string lastUserName, bool lastIntegratedLogin, bool integratedLoginPossible, EventHandler<LogInEventArgs> loginHandler)
        : this(shortModuleName, string.Empty, companies, lastSelectedCompany, lastUserName, lastIntegratedLogin, integratedLoginPossible, true, loginHandler)
    {
    }

    public LogInViewModel(string shortModuleName, string version, IEnumerable<LogInCompanyInfo> companies, LogInCompanyInfo lastSelectedCompany,
                          string lastUserName, bool lastIntegratedLogin, bool integratedLoginPossible, EventHandler<LogInEventArgs> loginHandler)
    : this(shortModuleName, version, companies, lastSelectedCompany, lastUserName, lastIntegratedLogin, integratedLoginPossible, true, loginHandler)
    {
    }

    /// <summary>
    /// Wraps the single company in a one-item list and forbids selection, which satisfies the count
    /// check in the full constructor.
    /// </summary>
    public LogInViewModel(string shortModuleName, string version, LogInCompanyInfo company,
                          string lastUserName, bool lastIntegratedLogin, bool integratedLoginPossible, EventHandler<LogInEventArgs> loginHandler)
      : this(shortModuleName, version, new List<LogInCompanyInfo>() { company }, company, lastUserName, lastIntegratedLogin, integratedLoginPossible, false, loginHandler)
    {
    }

    protected LogInViewModel(string shortModuleName, string version, IEnumerable<LogInCompanyInfo> companies, LogInCompanyInfo lastSelectedCompany,
                             string lastUserName, bool lastIntegratedLogin, bool integratedLoginPossible, bool allowSelectCompanies,
                             EventHandler<LogInEventArgs> loginHandler)
    {
      TraceSource.TraceVerbose("shortModuleName: {0}", shortModuleName);
      TraceSource.TraceVerbose("companies: {0}", companies);
      TraceSource.TraceVerbose("userName: {0}", lastUserName);
      TraceSource.TraceVerbose("integratedLogin: {0}", lastIntegratedLogin);
      TraceSource.TraceVerbose("integratedLoginPossible: {0}", integratedLoginPossible);

      if (string.IsNullOrWhiteSpace(shortModuleName))
        throw new ArgumentException("shortModuleName");
      if (companies == null)
        throw new ArgumentNullException("companies");
      if (loginHandler == null)
        throw new ArgumentNullException("loginHandler");
      if (!integratedLoginPossible & lastIntegratedLogin)
        throw new ArgumentException("!IntegratedLoginPossible && lastIntegratedLogin");
      // Without selection, exactly one company is allowed; for example, two companies with
      // allowSelectCompanies false throws.
      if (!allowSelectCompanies && (companies.Count() != 1))
        throw new ArgumentException("!allowSelectCompanies  && (companies.Count() ! =1)");

      ShortModuleName = shortModuleName;
      Version = version;
      Companies = companies;
      Company = lastSelectedCompany;

      // In integrated mode the stored name is dropped, so the user-name field starts empty.
      UserName = lastIntegratedLogin ? string.Empty : lastUserName;
      IntegratedLogin = lastIntegratedLogin;
      IntegratedLoginPossible = integratedLoginPossible;
      AllowSelectCompanies = allowSelectCompanies;
      this.loginHandler = loginHandler;

      // A null preset falls back to the first company, or stays null when the list is empty.
      if (Company == null)
      {
        Company = Companies.FirstOrDefault();
      }
    }

    /// <summary>
    /// True when the list holds at least one company; Companies is enumerated on each call.
    /// </summary>
    public bool AllowCompanies
    {
      get
      {
        return Companies.Any();
      }
    }

    /// <summary>
    /// By POCO naming this is the CanExecute condition for LogIn: a company and a non-blank user
    /// name. In integrated mode UserName holds the Windows account.
    /// </summary>
    public bool CanLogIn()
    {
      return ((Company != null) && !string.IsNullOrWhiteSpace(UserName));
    }

    public void LogIn()
    {
      LogInEventArgs args = null;
      if (IntegratedLogin)
      {
        args = LogInEventArgs.CreateIntegrated(Company, AllowSelectCompanies);
      }
      else
      {
        args = LogInEventArgs.CreateForUser(Company, UserName, Password, AllowSelectCompanies);
      }
      // The wait cursor is cleared even if the handler throws; the exception then propagates and
      // DialogResult stays unchanged.
      try
      {
        UseWaitCursor = true;
        loginHandler(this, args);
      }
      finally
      {
        UseWaitCursor = false;
      }
      // A false Result leaves the dialog open for another attempt.
      if (args.Result)
      {
        DialogResult = true;
      }
    }

    public void Cancel()
    {
      DialogResult = false;
    }

    public static string IntegratedUser
    {
      get
      {
        // Name of the current Windows identity.
        return WindowsIdentity.GetCurrent().Name;
      }
    }

    private string nonIntegratedLoginUserName;
    private EventHandler<LogInEventArgs> loginHandler;

    /// <summary>
    /// Runs when IntegratedLogin changes. Turning it on saves the typed name, shows the Windows
    /// account and clears the password. Turning it off restores the saved name, which is null if
    /// integrated mode was never turned on after construction; the password stays empty.
    /// </summary>
    protected void OnIntegratedLoginChanged()
    {
      if (IntegratedLogin)
      {
        nonIntegratedLoginUserName = UserName;
        UserName = IntegratedUser;
        Password = "";
      }
      else
      {
        UserName = nonIntegratedLoginUserName;
      }
    }

    /// <summary>
    /// Company and UserName feed CanLogIn, so each change makes the LogIn command re-query it.
    /// </summary>
    protected void OnCompanyChanged()
    {
      this.RaiseCanExecuteChanged(vm => vm.LogIn());
    }

    protected void OnUserNameChanged()
    {
      this.RaiseCanExecuteChanged(vm => vm.LogIn());
    }
  }
}
