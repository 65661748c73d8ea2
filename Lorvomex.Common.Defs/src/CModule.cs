namespace Lorvomex.Common.Defs {
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Klasa abstrakcyjna typu moduł. Udostępnia domyślną implementację kontrolera.
  /// </summary>
  /// <remarks>
  /// Ta klasa implementuje funkcjonalność, którą można wykorzystywać na dwa sposoby:
  /// - przez system obsługi zdarzeń, w którym zdarzenia kontrolera są podpięte do własnych metod modułu
  /// - przez system obsługi metod wirtualnych.
  /// </remarks>
  public abstract class CModule : IModule, IDependableModule, IUpgradeableModule, IInstallableModule, IModuleCodeHolder {
    /// <summary>
    /// Default implementation of module controller.
    /// </summary>
    protected class CDefaultController : CModuleController {
    }

    /// <summary>
    /// Guid modułu. Musi być zdefiniowany w klasach dziedziczących (abstract).
    /// </summary>
    /// <returns>Guid modułu.</returns>
    protected abstract string ModuleGuid();
    /// <summary>
    /// Nazwa modułu. Musi być zdefiniowana w klasach dziedziczących (abstract).
    /// </summary>
    /// <returns>Nazwa modułu.</returns>
    protected abstract string ModuleName();
    /// <summary>
    /// Opis modułu. Musi byc zdefiniowany w klasach dziedziczących (abstract).
    /// </summary>
    /// <returns>Opis modułu.</returns>
    protected abstract string ModuleDesc();

    /// <summary>
    /// Definiuje zależność od modułu bazowego CMN.
    /// </summary>
    protected virtual System.Collections.Generic.ICollection<ModuleDependency> GetDependentOnModules() {
      // Default dependency: the module with this Guid, ordered Before and marked Optional. Return
      // null or an empty collection to drop it.
      return new ModuleDependency[] {new ModuleDependency(this, "{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}", ModuleDependencyOrder.Before, ModuleDependencyPresence.Optional)};
    }

    #region IModule Members

    /// <summary>
    /// Default module code.
    /// </summary>
    /// <value>CMN.</value>
    public virtual string ModuleCode {
      // Always "CMN" unless overridden. The setter discards the value.
      get {
        return "CMN";
      }
      set {
        // not used
      }
    }

    /// <summary>
    /// Identyfikator modułu.
    /// </summary>
    public string Guid {
      // Guid, Name and Description call the abstract methods on every read, with no caching.
      get { return this.ModuleGuid(); }
    }

    /// <summary>
    /// Nazwa modułu.
    /// </summary>
    public string Name {
      get { return this.ModuleName(); }
    }

    /// <summary>
    /// Opis modułu.
    /// </summary>
    public string Description {
      get { return this.ModuleDesc(); }
    }

    /// <summary>
    /// Kontroler modułu.
    /// </summary>
    public IModuleController Controller {
      get { return this.m_controller; }
    }

    #endregion

    /// <summary>
    /// Wewnętrzne przygotowanie modułu do pracy.
    /// </summary>
    /// <returns>Rezultat operacji.</returns>
    public virtual IResult InternalPrepare() {
      // Each call adds one more subscription, so preparing twice makes every handler run twice per
      // controller call. Pair each prepare with one unprepare.
      this.m_controller.InitializeModule += new ModuleControllerHandler(this.Controller_InitializeModule);
      this.m_controller.LoadModuleConfiguration += new ModuleControllerLoadConfigHandler(this.Controller_LoadModuleConfiguration);
      this.m_controller.StartModule += new ModuleControllerHandler(this.Controller_StartModule);
      this.m_controller.StopModule += new ModuleControllerHandler(this.Controller_StopModule);
      this.m_controller.SaveModuleConfiguration += new ModuleControllerSaveConfigHandler(this.Controller_SaveModuleConfiguration);
      this.m_controller.DeinitializeModule += new ModuleControllerHandler(this.Controller_DeinitializeModule);
      this.m_controller.InstallModule += new ModuleControllerInstallHandler(this.Controller_InstallModule);
      this.m_controller.UpgradeModule += new ModuleControllerUpgradeHandler(this.Controller_UpgradeModule);
      this.m_controller.UninstallModule += new ModuleControllerUninstallHandler(this.Controller_UninstallModule);
      this.m_controller.FinishUninstallModule += new ModuleControllerUninstallHandler(this.Controller_FinishUninstallModule);
      return new CResult(Lorvomex.Common.Defs.PublicResources.ModuleInternalPrepare.FormatString(this.Name));
    }
    /// <summary>
    /// Wewnętrzne wycofanie modułu z pracy.
    /// </summary>
    /// <returns>Rezultat operacji.</returns>
    public virtual IResult InternalUnprepare() {
      // Removal matches delegates by target and method, so each call removes one subscription made
      // by InternalPrepare.
      this.m_controller.InitializeModule -= new ModuleControllerHandler(this.Controller_InitializeModule);
      this.m_controller.LoadModuleConfiguration -= new ModuleControllerLoadConfigHandler(this.Controller_LoadModuleConfiguration);
      this.m_controller.StartModule -= new ModuleControllerHandler(this.Controller_StartModule);
      this.m_controller.StopModule -= new ModuleControllerHandler(this.Controller_StopModule);
      this.m_controller.SaveModuleConfiguration -= new ModuleControllerSaveConfigHandler(this.Controller_SaveModuleConfiguration);
      this.m_controller.DeinitializeModule -= new ModuleControllerHandler(this.Controller_DeinitializeModule);
      this.m_controller.InstallModule -= new ModuleControllerInstallHandler(this.Controller_InstallModule);
      this.m_controller.UpgradeModule -= new ModuleControllerUpgradeHandler(this.Controller_UpgradeModule);
      this.m_controller.UninstallModule -= new ModuleControllerUninstallHandler(this.Controller_UninstallModule);
      this.m_controller.FinishUninstallModule -= new ModuleControllerUninstallHandler(this.Controller_FinishUninstallModule);
      return new CResult(Lorvomex.Common.Defs.PublicResources.ModuleInternalUnprepare.FormatString(this.Name));
    }

    /// <summary>
    /// A successful result has its ObjectNotFoundWarning warnings, as returned by GetWarnings,
    /// removed before returning. A failed result keeps them.
    /// </summary>
    private IResult Controller_InstallModule(IModuleController controller, IModuleInstallParams args) {
      var result = new CResult("Controller_InstallModule");
      try {
        result.Check(InstallModule(args));

        if(result.Success) {
          result.RemoveWarnings(result.GetWarnings(true, typeof(ObjectNotFoundWarning)));
        }
      } catch( Exception ex ) {
        result.Add(ex);
      }
      return result;
    }

    private IResult Controller_UninstallModule(IModuleController controller, IModuleInstallParams args) {
      var result = new CResult("Controller_UninstallModule");
      try {
        result.Check(UninstallModule(args));

        if(result.Success) {
          result.RemoveWarnings(result.GetWarnings(true, typeof(ObjectNotFoundWarning)));
        }

      } catch (Exception ex) {
        result.Add(ex);
      }
      return result;
    }

    private IResult Controller_FinishUninstallModule(IModuleController controller, IModuleInstallParams args) {
      var result = new CResult("Controller_FinishUninstallModule");
      try {
        result.Check(FinishUninstallModule(args));

        if(result.Success) {
          result.RemoveWarnings(result.GetWarnings(true, typeof(ObjectNotFoundWarning)));
        }

      }
      catch(Exception ex) {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// A delegate created from this virtual method binds to the most derived override, so an
    /// override replaces the warning filtering too.
    /// </summary>
    protected virtual IResult Controller_UpgradeModule(IModuleController controller, IModuleUpgradeParams args) {
      var result = new CResult("Controller_UpgradeModule");
      try {
        result.Check(UpgradeModule(args));

        if(result.Success) {
          result.RemoveWarnings(result.GetWarnings(true, typeof(ObjectNotFoundWarning)));
        }

      } catch (Exception ex) {
        result.Add(ex);
      }
      return result;
    }

    protected virtual IResult UpgradeModule(IModuleUpgradeParams args) {
      // Dereferences args.TargetVersion. A null there throws inside the try of
      // Controller_UpgradeModule and ends up in its result.
      return new CResult($"Konwersja modułu '{Name}' do wersji '{args.TargetVersion.Version}'");
    }

    protected virtual IResult InstallModule(IModuleInstallParams args) {
      // The parameterless CModuleInstallParams constructor leaves TargetVersion null, so the
      // message cannot be built for such params.
      return new CResult($"Instalacja modułu '{Name}' w wersji '{args.TargetVersion.Version}'");
    }

    protected virtual IResult UninstallModule(IModuleInstallParams args) {
      return new CResult($"Deinstalacja modułu '{Name}'");
    }

    protected virtual IResult FinishUninstallModule(IModuleInstallParams args) {
      return new CResult($"Zakończenie deinstalacji modułu '{Name}'");
    }

    /// <summary>
    /// Domyślna metoda obsłużenia żądania zapisu konfiguracji modułu.
    /// </summary>
    /// <param name="controller">Kontroler, który wysłał żądanie.</param>
    /// <param name="configuration">Zapisana konfiguracja.</param>
    /// <returns>Rezultat operacji.</returns>
    protected virtual IResult Controller_SaveModuleConfiguration(IModuleController controller, out object configuration) {
      // A null configuration is treated as empty by callers of SaveConfiguration.
      configuration = null;
      return new CResult(Lorvomex.Common.Defs.PublicResources.ModuleSaveConfiguration.FormatString(this.Name));
    }

    /// <summary>
    /// Domyślna metoda obsłużenia żądania odczytu konfiguracji modułu.
    /// </summary>
    /// <param name="controller">Kontroler, który wysłał żądanie.</param>
    /// <param name="configuration">Konfiguracja do wczytania.</param>
    /// <returns>Rezultat operacji.</returns>
    protected virtual IResult Controller_LoadModuleConfiguration(IModuleController controller, object configuration) {
      return new CResult(Lorvomex.Common.Defs.PublicResources.ModuleLoadConfiguration.FormatString(this.Name));
    }

    /// <summary>
    /// Domyślna metoda obsłużenia żądania inicjalizacji modułu.
    /// </summary>
    /// <param name="controller">Kontroler, który wysłał żądanie.</param>
    /// <returns>Rezultat operacji.</returns>
    protected virtual IResult Controller_InitializeModule(IModuleController controller) {
      CResult result = new CResult(Lorvomex.Common.Defs.PublicResources.ModuleInitialization.FormatString(this.Name));
      return result;
    }

    /// <summary>
    /// Domyślna metoda obsłużenia żądania de-inicjalizacji modułu.
    /// </summary>
    /// <param name="controller">Kontroler, który wysłał żądanie.</param>
    /// <returns>Rezultat operacji.</returns>
    protected virtual IResult Controller_DeinitializeModule(IModuleController controller) {
      // DeinitializeServices runs both here and on stop, so a stop followed by deinitialization
      // calls it twice with the default handlers.
      CResult result = new CResult(Lorvomex.Common.Defs.PublicResources.ModuleDeinitialization.FormatString(this.Name));
      return result.Check(this.DeinitializeServices());
    }

    /// <summary>
    /// Wewnętrzna metoda rejestracji usług modułu.
    /// </summary>
    /// <returns>Rezultat rejestracji usług modułu.</returns>
    protected virtual IResult InitializeServices() {
      return new CResult(Lorvomex.Common.Defs.PublicResources.ModuleServicesInitialization.FormatString(this.Name));
    }

    /// <summary>
    /// Wewnętrzna metoda deinicjalizacji usług modułu.
    /// </summary>
    /// <returns>Rezultat deinicjalizacji usług modułu.</returns>
    protected virtual IResult DeinitializeServices() {
      return new CResult(Lorvomex.Common.Defs.PublicResources.ModuleServicesDeinitialization.FormatString(this.Name));
    }

    /// <summary>
    /// Domyślna metoda obsłużenia żądania stopu modułu.
    /// </summary>
    /// <param name="controller">Kontroler, który wysłał żądanie.</param>
    /// <returns>Rezultat operacji.</returns>
    protected virtual IResult Controller_StopModule(IModuleController controller) {
      CResult result = new CResult(Lorvomex.Common.Defs.PublicResources.ModuleStop.FormatString(this.Name));
      return result.Check(this.DeinitializeServices());
    }

    /// <summary>
    /// Domyślna metoda obsłużenia żądania startu modułu.
    /// </summary>
    /// <param name="controller">Kontroler, który wysłał żądanie.</param>
    /// <returns>Rezultat operacji.</returns>
    protected virtual IResult Controller_StartModule(IModuleController controller) {
      CResult result = new CResult(Lorvomex.Common.Defs.PublicResources.ModuleStart.FormatString(this.Name));
      // Services are registered on start, not on initialization.
      return result.Check(this.InitializeServices());
    }

    #region IDependableModule Members

    /// <summary>
    /// Zależności modułu.
    /// </summary>
    public System.Collections.Generic.ICollection<ModuleDependency> DependsOn {
      get {
        System.Collections.Generic.ICollection<ModuleDependency> moduleDependencies = this.GetDependentOnModules();
        // Null from GetDependentOnModules becomes an empty array, so DependsOn never returns null.
        if( null == moduleDependencies )
          moduleDependencies = new ModuleDependency[] { };
        return moduleDependencies;
      }
    }

    #endregion

    /// <summary>
    /// Kontroler modułu.
    /// </summary>
    protected CDefaultController m_controller = new CDefaultController();
  }
}
