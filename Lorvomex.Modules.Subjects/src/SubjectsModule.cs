/*
 * Plugs the business subject services into the host application's module lifecycle. The
 * constructor registers the data collector runner and statically constructs every service.
 * InitializeServices, DeinitializeServices, InstallModule and UpgradeModule then call the matching
 * method on each service in turn, folding each outcome into one CResult that starts from the base
 * call. InternalPrepare subscribes four handlers to user and firm log-on and log-off events, and
 * InternalUnprepare removes them. Those handlers keep the main form's status strip labels and the
 * Persons menu item in step with who is logged on. The menu is built lazily on first request and
 * then cached.
 */
using System;
using System.Collections.Generic;

using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.OGS;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Application;
using Lorvomex.Common.Users;
using Interfaces = Lorvomex.Common.UI.Controls.Interfaces;

namespace Lorvomex.Modules.Subjects
{
  public sealed class SubjectsModule : CModule, Interfaces.IModuleMenuProvider
  {
    #region constants
    /// <summary>
    /// Returned by ModuleGuid as this module's identifier.
    /// </summary>
    private const string SUBJECTS_GUID = "{5A04623F-EC5E-4154-ADAB-56080556C717}";
    #endregion

    #region private fields
    /// <summary>
    /// Stays null until PrepareModuleMenu first builds it, and the same SubjectsMenu is returned
    /// from then on.
    /// </summary>
    private SubjectsMenu menu = null;
    #endregion

    #region protected methods
    protected override String ModuleGuid()
    {
      return SUBJECTS_GUID;
    }

    protected override String ModuleName()
    {
      return "Podmioty biznesowe";
    }

    protected override String ModuleDesc()
    {
      return "Moduł obsługi podmiotów wspólnych";
    }

    /// <summary>
    /// Base initialization runs first and its result seeds the combined result. The service calls
    /// inside the performance measurement scopes are not conditioned on earlier outcomes, so every
    /// service gets its Initialize call even after one reports failure.
    /// </summary>
    protected override IResult InitializeServices()
    {
      CResult result = new CResult(base.InitializeServices());

      using (new PrilaDex.Tools.PerformanceMeterScope("SubjectsModule:initializeServices", DateTime.Now))
      using (new PerfMon("SubjectsModule:initializeServices"))
      {
        result.Check(Lorvomex.Common.Subjects.Contacts.FContacts.Initialize());
        result.Check(Lorvomex.Common.Subjects.BankingInfos.FBankingInfos.Initialize());
        result.Check(Lorvomex.Common.Subjects.Persons.FPersons.Initialize());
        result.Check(Lorvomex.Common.Subjects.Employees.FEmployees.Initialize());
        result.Check(Lorvomex.Common.Subjects.Contractors.FContractors.Initialize());
        result.Check(Lorvomex.Common.Subjects.Subjects.FSubjects.Initialize());
        result.Check(Lorvomex.Common.Subjects.Company.FCompany.Initialize());
        result.Check(Lorvomex.Common.Subjects.Wares.FWares.Initialize());
        result.Check(Lorvomex.Common.Subjects.PersonalDataDisclosures.FPersonalDataDisclosures.Initialize());
      }

      // Runs after all services are initialized and outside the measured scopes, so collection
      // time is not part of those measurements. It depends on the runner that the constructor
      // registered.
      result.Check(LorvomexDataCollectorRunnerWithUI.Instance.RunLorvomexDataCollector());

      return result;
    }

    /// <summary>
    /// Services are deinitialized in the same order they were initialized, not in reverse, and only
    /// after the base deinitialization has run.
    /// </summary>
    protected override IResult DeinitializeServices()
    {
      CResult result = new CResult(base.DeinitializeServices());

      result.Check(Lorvomex.Common.Subjects.Contacts.FContacts.Deinitialize());
      result.Check(Lorvomex.Common.Subjects.BankingInfos.FBankingInfos.Deinitialize());
      result.Check(Lorvomex.Common.Subjects.Persons.FPersons.Deinitialize());
      result.Check(Lorvomex.Common.Subjects.Employees.FEmployees.Deinitialize());
      result.Check(Lorvomex.Common.Subjects.Contractors.FContractors.Deinitialize());
      result.Check(Lorvomex.Common.Subjects.Subjects.FSubjects.Deinitialize());
      result.Check(Lorvomex.Common.Subjects.Company.FCompany.Deinitialize());
      result.Check(Lorvomex.Common.Subjects.Wares.FWares.Deinitialize());
      result.Check(Lorvomex.Common.Subjects.PersonalDataDisclosures.FPersonalDataDisclosures.Deinitialize());

      return result;
    }

    /// <summary>
    /// FSubjects is installed last here, after Company, Wares and PersonalDataDisclosures, whereas
    /// initialization handles it between Contractors and Company.
    /// </summary>
    protected override IResult InstallModule(IModuleInstallParams args)
    {
      CResult result = new CResult(base.InstallModule(args));

      result.Check(Lorvomex.Common.Subjects.Contacts.FContacts.Install(args));
      result.Check(Lorvomex.Common.Subjects.BankingInfos.FBankingInfos.Install(args));
      result.Check(Lorvomex.Common.Subjects.Persons.FPersons.Install(args));
      result.Check(Lorvomex.Common.Subjects.Employees.FEmployees.Install(args));
      result.Check(Lorvomex.Common.Subjects.Contractors.FContractors.Install(args));
      result.Check(Lorvomex.Common.Subjects.Company.FCompany.Install(args));
      result.Check(Lorvomex.Common.Subjects.Wares.FWares.Install(args));
      result.Check(Lorvomex.Common.Subjects.PersonalDataDisclosures.FPersonalDataDisclosures.Install(args));

      result.Check(Lorvomex.Common.Subjects.Subjects.FSubjects.Install(args));

      return result;
    }

    /// <summary>
    /// Follows the same order as InstallModule, with FSubjects upgraded last.
    /// </summary>
    protected override IResult UpgradeModule(IModuleUpgradeParams args)
    {
      CResult result = new CResult(base.UpgradeModule(args));

      result.Check(Lorvomex.Common.Subjects.Contacts.FContacts.Upgrade(args));
      result.Check(Lorvomex.Common.Subjects.BankingInfos.FBankingInfos.Upgrade(args));
      result.Check(Lorvomex.Common.Subjects.Persons.FPersons.Upgrade(args));
      result.Check(Lorvomex.Common.Subjects.Employees.FEmployees.Upgrade(args));
      result.Check(Lorvomex.Common.Subjects.Contractors.FContractors.Upgrade(args));
      result.Check(Lorvomex.Common.Subjects.Company.FCompany.Upgrade(args));
      result.Check(Lorvomex.Common.Subjects.Wares.FWares.Upgrade(args));
      result.Check(Lorvomex.Common.Subjects.PersonalDataDisclosures.FPersonalDataDisclosures.Upgrade(args));

      result.Check(Lorvomex.Common.Subjects.Subjects.FSubjects.Upgrade(args));

      return result;
    }
    #endregion
    #region public methods
    /// <summary>
    /// Metoda zwraca zależności modułu
    /// </summary>
    protected override ICollection<ModuleDependency> GetDependentOnModules()
    {
      // Two of these modules are required, and the third is optional and marked
      // ModuleDependencyOrder.After.
      return new ModuleDependency[]
             {
               new ModuleDependency(this, "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}", ModuleDependencyPresence.Required),
               new ModuleDependency(this, "{83C0CD94-B840-4ab5-81B0-4266E56C64F5}", ModuleDependencyPresence.Required),
               new ModuleDependency(this, "{12C2F0C5-1712-4e16-8B8A-8D3266C6AAA0}", ModuleDependencyOrder.After, ModuleDependencyPresence.Optional)
             };
    }

    #endregion

    #region public constructor(s)
    /// <summary>
    /// The runner singleton is registered before anything else so that
    /// LorvomexDataCollectorRunnerWithUI.Instance can resolve when InitializeServices later calls
    /// it. Static construction follows for each service, with FModules last.
    /// </summary>
    public SubjectsModule()
    {
      LorvomexDataCollectorRunnerWithUI.RegisterInstanceSingleton();

      Lorvomex.Common.Subjects.Contacts.FContacts.StaticConstruct();
      Lorvomex.Common.Subjects.BankingInfos.FBankingInfos.StaticConstruct();
      Lorvomex.Common.Subjects.Persons.FPersons.StaticConstruct();
      Lorvomex.Common.Subjects.Employees.FEmployees.StaticConstruct();
      Lorvomex.Common.Subjects.Contractors.FContractors.StaticConstruct();
      Lorvomex.Common.Subjects.Subjects.FSubjects.StaticConstruct();
      Lorvomex.Common.Subjects.Company.FCompany.StaticConstruct();
      Lorvomex.Common.Subjects.Wares.FWares.StaticConstruct();
      Lorvomex.Common.Subjects.PersonalDataDisclosures.FPersonalDataDisclosures.StaticConstruct();
      FModules.StaticConstruct();
    }
    #endregion
    #region Interfaces.IModullMenuProvider implementation

    private CModuleMenu PrepareModuleMenu()
    {
      if (menu == null)
      {
        menu = new SubjectsMenu();
      }

      return menu;
    }

    public Interfaces.IModuleMenu Menu
    {
      get { return PrepareModuleMenu(); }
    }

    #endregion

    #region public overriden methods

    public override IResult InternalPrepare()
    {
      CResult result = new CResult("InternalPrepare");

      // If the base preparation reports an error, no event handlers are subscribed.
      result.Add(base.InternalPrepare());

      if (result.Error)
        return result;

      // An exception while subscribing is added to the result instead of propagating, and any
      // handlers attached before it stay attached.
      try
      {
        FLoginService.UserLoggedOn += FLoginService_UserLoggedOn;
        FLoginService.UserLoggedOff += FLoginService_UserLoggedOff;
        FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
        FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    public override IResult InternalUnprepare()
    {
      CResult result = new CResult("InternalUnprepare");

      try
      {
        FLoginService.UserLoggedOn -= FLoginService_UserLoggedOn;
        FLoginService.UserLoggedOff -= FLoginService_UserLoggedOff;
        FApplication.FirmLoggedOn -= FApplication_FirmLoggedOn;
        FApplication.FirmLoggedOff -= FApplication_FirmLoggedOff;
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      // Unsubscribing comes before base unpreparation, which is the reverse of the order used in
      // InternalPrepare.
      result.Add(base.InternalUnprepare());

      return result;
    }
    #endregion

    #region private event handlers

    private IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
    {
      CResult result = new CResult("FApplication_UserLoggedOn");

      // Status strip labels are touched only when the OGS main form is in use.
      if (FOGS.UsingOGSMainForm)
      {
        Lorvomex.Common.Subjects.Company.ICompany company = null;
        // The return of GetCompany is not checked, and the itemK label is updated only when a
        // company comes back. itemH is always set to server and database, so server SRV and
        // database DB give SRV\DB.
        Lorvomex.Common.Subjects.Company.FCompany.GetCompany(out company);
        if (company != null)
          result.Check(FOGS.FStatusStrip.UpdateStatusStripLabel("itemK", company.ShortName, true));

        result.Check(FOGS.FStatusStrip.UpdateStatusStripLabel("itemH", FDatabase.ServerName + "\\" + FDatabase.DatabaseName, true));
      }

      return result;
    }

    private IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
    {
      CResult result = new CResult("FApplication_UserLoggedOn");

      // Leaving a firm also resets the authenticated user, but only when some user is logged in.
      if (FLoginService.IsAnyUserLoggedIn())
        result.Check(FLoginService.ResetAuthenticatedUser());

      if (FOGS.UsingOGSMainForm)
      {
        result.Check(FOGS.FStatusStrip.UpdateStatusStripLabel("itemK", "(niezalogowany)", true));
        result.Check(FOGS.FStatusStrip.UpdateStatusStripLabel("itemH", "(niezalogowany)", true));
      }

      return result;
    }

    private IResult FLoginService_UserLoggedOn(object sender, EventArgs args)
    {
      CResult result = new CResult("FApplication_UserLoggedOn");

      if (FOGS.UsingOGSMainForm)
      {
        bool containsPersons;
        // The Persons item is shown only if the menu holds it, and UserLoggedOff hides it through
        // the same check.
        result.Check(FOGS.Menu.ContainsMenuItem(SubjectsMenu.MI_PERSONS, out containsPersons));
        if (containsPersons)
          result.Check(FOGS.Menu.ShowMenu(SubjectsMenu.MI_PERSONS, true));

        string userLogin, userName;
        bool isIntegrated;
        // The outcome of GetAuthenticatedUser goes through Verify and is not added to result.
        // itemE shows the user name with a suffix: user name abc with integrated login gives abc
        // (i), otherwise abc (n-i).
        EVRIVIKUtility.Verify(FLoginService.GetAuthenticatedUser(out userLogin, out userName, out isIntegrated));
        result.Check(FOGS.FStatusStrip.UpdateStatusStripLabel("itemE", EVRIVIKUtility.FormatString("{0}{1}", new object[] { userName, isIntegrated ? " (i)" : " (n-i)" }), true));
      }

      return result;
    }

    private IResult FLoginService_UserLoggedOff(object sender, EventArgs args)
    {
      CResult result = new CResult("FApplication_UserLoggedOff");

      if (FOGS.UsingOGSMainForm)
      {
        bool containsPersons;
        result.Check(FOGS.Menu.ContainsMenuItem(SubjectsMenu.MI_PERSONS, out containsPersons));
        if (containsPersons)
          result.Check(FOGS.Menu.ShowMenu(SubjectsMenu.MI_PERSONS, false));

        // itemE returns to the same placeholder text that the firm log-off handler writes into
        // itemK and itemH.
        result.Check(FOGS.FStatusStrip.UpdateStatusStripLabel("itemE", "(niezalogowany)", true));
      }

      return result;
    }

    #endregion
  }
}
