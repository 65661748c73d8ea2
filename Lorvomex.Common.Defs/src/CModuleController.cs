namespace Lorvomex.Common.Defs {
  using System;

	/// <summary>
	/// Uniwersalny kontroler modułu.
	/// </summary>
	public abstract class CModuleController : IModuleController, IModuleController2 {
    /// <summary>
    /// Obsługa zdarzenia inicjalizacji modułu.
    /// </summary>
    public event ModuleControllerHandler InitializeModule;
    /// <summary>
    /// Obsługa zdarzenia startu modułu.
    /// </summary>
    public event ModuleControllerHandler StartModule;
    /// <summary>
    /// Obsługa zdarzenia stopu modułu.
    /// </summary>
    public event ModuleControllerHandler StopModule;
    /// <summary>
    /// Obsługa zdarzenia wczytania danych konfiguracji modułu.
    /// </summary>
    public event ModuleControllerLoadConfigHandler LoadModuleConfiguration;
    /// <summary>
    /// Obsługa zdarzenia zapisu danych konfiguracji modułu.
    /// </summary>
    public event ModuleControllerSaveConfigHandler SaveModuleConfiguration;
    /// <summary>
    /// Obsługa zdarzenia deinicjalizacji modułu.
    /// </summary>
    public event ModuleControllerHandler DeinitializeModule;
    /// <summary>
    /// Obsługa zdarzenia aktualizacji modułu.
    /// </summary>
    public event ModuleControllerUpgradeHandler UpgradeModule;
    /// <summary>
    /// Obsługa zdarzenia instalacji modułu.
    /// </summary>
    public event ModuleControllerInstallHandler InstallModule;
    /// <summary>
    /// Obsługa zdarzenia deinstalacji modułu.
    /// </summary>
    public event ModuleControllerUninstallHandler UninstallModule;

    /// <summary>
    /// Obsługa zdarzenia zamknięcia deinstalacji modułu.
    /// </summary>
    public event ModuleControllerUninstallHandler FinishUninstallModule;

    /// <summary>
    /// Akcja wywoływana podczas startu modułu.
    /// </summary>
    /// <returns>Rezultat startu.</returns>
    protected virtual IResult OnStart() {
      // State becomes Started only if no handler is subscribed or the result reports success after
      // the handler's result is checked into it. A handler exception is recorded in the result
      // instead of propagating, and State stays unchanged.
      CResult result = new CResult(ModuleResources.CtrlStart);
      try {
        if( this.StartModule != null ) {
          result.Check(this.StartModule(this));
          if( result.Success ) {
            this.State = ModuleState.Started;
          }
        }
        else {
          this.State = ModuleState.Started;
        }
      }
      catch( Exception ex ) {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Akcja wywoływana podczas stopu modułu.
    /// </summary>
    /// <returns>Rezultat stopu.</returns>
    protected virtual IResult OnStop() {
      // Unlike start, an exception from the stop handler is not caught here and reaches the
      // caller.
      CResult result = new CResult(ModuleResources.CtrlStop);
      if( this.StopModule != null ) {
        result.Check(this.StopModule(this));
        if( result.Success ) {
          this.State = ModuleState.Stopped;
        }
      }
      else {
        this.State = ModuleState.Stopped;
      }
      return result;
    }

    /// <summary>
    /// Akcja wywoływana podczas inicjalizacji modułu.
    /// </summary>
    /// <returns>Rezultat inicjalizacji.</returns>
    protected virtual IResult OnInitialize() {
      // Same rule as stop: State changes only on success or with no subscriber, and handler
      // exceptions propagate.
      CResult result = new CResult(ModuleResources.CtrlInit);
      if( this.InitializeModule != null ) {
        result.Check(this.InitializeModule(this));
        if( result.Success ) {
          this.State = ModuleState.Initialized;
        }
      }
      else {
        this.State = ModuleState.Initialized;
      }
      return result;
    }

    /// <summary>
    /// Akcja wywoływana podczas deinicjalizacji modułu.
    /// </summary>
    /// <returns>Rezultat deinicjalizacji.</returns>
    protected virtual IResult OnDeinitialize() {
      CResult result = new CResult(ModuleResources.CtrlDeinit);
      if( this.DeinitializeModule != null ) {
        result.Check(this.DeinitializeModule(this));
        if( result.Success ) {
          this.State = ModuleState.Deinitialized;
        }
      }
      else {
        this.State = ModuleState.Deinitialized;
      }
      return result;
    }

    /// <summary>
    /// Akcja wywoływana podczas wczytywania konfiguracji modułu.
    /// </summary>
    /// <param name="configuration">Konfiguracja do wczytania.</param>
    /// <returns>Rezultat wczytywania konfiguracji.</returns>
    protected virtual IResult OnLoadConfiguration(object configuration) {
      // Loading and saving configuration never change State. With no subscriber the result is the
      // empty one created here.
      CResult result = new CResult(ModuleResources.CtrlLoadConfig);
      if( this.LoadModuleConfiguration != null ) {
        result.Check(this.LoadModuleConfiguration(this, configuration));
      }
      return result;
    }

    /// <summary>
    /// Akcja wywoływana podczas zapisu konfiguracji modułu.
    /// </summary>
    /// <param name="configuration">Zapisana konfiguracja.</param>
    /// <returns>Rezultat zapisu konfiguracji.</returns>
    protected virtual IResult OnSaveConfiguration(out object configuration) {
      // Assigned before the handler runs, so the caller receives null (an empty configuration)
      // when no handler is subscribed.
      configuration = null;
      CResult result = new CResult(ModuleResources.CtrlSaveConfig);
      if( this.SaveModuleConfiguration != null ) {
        result.Check(this.SaveModuleConfiguration(this, out configuration));
      }
      return result;
    }

    /// <summary>
    /// Akcja wywoływana w celu aktualizacji modułu.
    /// </summary>
    /// <returns>Rezultat aktualizacji.</returns>
    protected virtual IResult OnUpgrade(IModuleUpgradeParams upgradeParams) {
      // Upgrade, install and both uninstall steps leave State unchanged. Handler exceptions are
      // captured in the returned result.
      CResult result = new CResult("OnUpgrade");
      try {
        if( this.UpgradeModule != null ) {
          result.Check(this.UpgradeModule(this, upgradeParams));
        }
      }
      catch( Exception ex ) {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Akcja wywoływana w celu instalacji modułu.
    /// </summary>
    /// <returns>Rezultat instalacji.</returns>
    protected virtual IResult OnInstall(IModuleInstallParams installParams) {
      CResult result = new CResult("OnInstall");
      try {
        if( this.InstallModule != null ) {
          result.Check(this.InstallModule(this, installParams));
        }
      }
      catch( Exception ex ) {
        result.Add(ex);
      }
      return result;
    }

    #region IModuleController Members

    /// <summary>
    /// Startuje moduł.
    /// </summary>
    /// <returns>Rezultat startu.</returns>
    public IResult Start() {
      return this.OnStart();
    }

    /// <summary>
    /// Zatrzymuje moduł.
    /// </summary>
    /// <returns>Rezultat stopu.</returns>
    public IResult Stop() {
      return this.OnStop();
    }


    /// <summary>
    /// Zamienia dane konfiguracyjne modułu na listę ciągów znakowych.
    /// </summary>
    /// <param name="configuration">Obiekt przechowujący obecne wartości konfiguracyjne.
    /// Może być równy null, co oznacza, że konfiguracja jest pusta.</param>
    /// <returns>Obiekt przechowujący rezultat operacji.</returns>
    public IResult SaveConfiguration(out object configuration) {
      return this.OnSaveConfiguration(out configuration);
    }

    /// <summary>
    /// Zamienia listę ciągów znakowych na dane konfiguracyjne modułu.
    /// </summary>
    /// <param name="configuration">Obiekt przechowujący zapisane wcześniej wartości konfiguracyjne.
    /// Może być równy null, co oznacza, że konfiguracja jest pusta i zostanie wykorzystana
    /// wbudowana domyślna konfiguracja modułu i skojarzonego z nim mechanizmu komunikacji.</param>
    /// <returns>Obiekt przechowujący rezultat operacji.</returns>
    public IResult LoadConfiguration(object configuration) {
      return this.OnLoadConfiguration(configuration);
    }

    /// <summary>
    /// Inicjalizuje moduł.
    /// </summary>
    /// <returns>Rezultat inicjalizacji.</returns>
    public IResult Initialize() {
      return this.OnInitialize();
    }

    /// <summary>
    /// Deinicjalizuje moduł.
    /// </summary>
    /// <returns>Rezultat deinicjalizacji.</returns>
    public IResult Deinitialize() {
      return this.OnDeinitialize();
    }

    #endregion

    #region IModuleController2 Members

    /// <summary>
    /// Starts at the enum's default value until the first transition.
    /// </summary>
    private ModuleState state;

    /// <summary>
    /// Bieżący stan modułu.
    /// </summary>
    public ModuleState State {
      get { return this.state; }
      // The setter is private, so an override of an On* method that skips the base call never
      // changes State.
      private set {
        // Setting the current value again raises no event. The field is updated before
        // notification, so handlers reading State see the new value.
        if( this.state != value ) {
          ModuleState oldValue = this.state;
          this.state = value;
          this.OnModuleStateChanged(
            new ModuleStateChangedEventArgs(this.state, oldValue));
        }
      }
    }

    #endregion

    #region IModuleController Members


    /// <summary>
    /// Aktualizuje moduł.
    /// </summary>
    /// <returns>Rezultat aktualizacji.</returns>
    public IResult Upgrade(IModuleUpgradeParams upgradeParams) {
      return this.OnUpgrade(upgradeParams);
    }

    /// <summary>
    /// Instaluje moduł.
    /// </summary>
    /// <returns>Rezultat instalacji.</returns>
    public IResult Install(IModuleInstallParams installParams) {
      return this.OnInstall(installParams);
    }

    #endregion


    /// <summary>
    /// Zdarzenie wywoływane po zmianie bieżącego stanu modułu.
    /// </summary>
    public event ModuleStateChangedEventHandler ModuleStateChanged;

    /// <summary>
    /// Wywoływane w celu powiadomienia o zmianie bieżącego stanu modułu.
    /// </summary>
    /// <param name="args">Argumenty zdarzenia.</param>
    protected virtual void OnModuleStateChanged(ModuleStateChangedEventArgs args) {
      // The ModuleStateChanged handlers run synchronously, on the thread that changed State.
      if( this.ModuleStateChanged != null ) {
        this.ModuleStateChanged(this, args);
      }
    }

    #region IModuleController Members


    /// <summary>
    /// Deinstaluje moduł.
    /// </summary>
    /// <returns>Rezultat deinstalacji.</returns>
    public IResult Uninstall(IModuleInstallParams uninstallParams) {
      return this.OnUninstall(uninstallParams);
    }

    /// <summary>
    /// Akcja wywoływana w celu deinstalacji modułu.
    /// </summary>
    /// <param name="uninstallParams">Parametry deinstalacji.</param>
    /// <returns>Rezultat deinstalacji.</returns>
    protected virtual IResult OnUninstall(IModuleInstallParams uninstallParams) {
      CResult result = new CResult("OnInstall");
      try {
        if( this.UninstallModule != null ) {
          result.Check(this.UninstallModule(this, uninstallParams));
        }
      }
      catch( Exception ex ) {
        result.Add(ex);
      }
      return result;
    }


    #endregion

    #region IModuleController Members

    /// <summary>
    /// Separate second step after Uninstall. It raises FinishUninstallModule, not UninstallModule.
    /// </summary>
    public IResult FinishUninstall(IModuleInstallParams uninstallParams) {
      return OnFinishUninstall(uninstallParams);
    }

    /// <summary>
    /// Handler exceptions are captured in the result, as in OnUninstall.
    /// </summary>
    protected virtual IResult OnFinishUninstall(IModuleInstallParams uninstallParams) {
      CResult result = new CResult("OnInstall");

      try {
        if(this.FinishUninstallModule != null) {
          result.Check(this.FinishUninstallModule(this, uninstallParams));
        }
      }
      catch(Exception e) {
        result.Add(e);
      }

      return result;
    }

    #endregion
  }
}
