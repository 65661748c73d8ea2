namespace Lorvomex.Common.Defs {
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Parametry aktualizacji modułów, indeksowane kodem modułu.
  /// </summary>
  public class CModulesUpgradeParams : SortedList<String, IModuleUpgradeParams>, IModulesUpgradeParams {
    /// <summary>
    /// Keyed by module code in sorted order. Adding an existing code throws ArgumentException. The
    /// parameterless constructor leaves both versions null.
    /// </summary>
    private Version currentSystemVersion;
    private Version targetSystemVersion;

    /// <summary>
    /// Tworzy pustą instancję parametrów.
    /// </summary>
    public CModulesUpgradeParams() {
    }

    /// <summary>
    /// Tworzy instancję parametrów dla podanych wersji systemu.
    /// </summary>
    /// <param name="currentSystemVersion">Bieżąca wersja systemu.</param>
    /// <param name="targetSystemVersion">Docelowa wersja systemu.</param>
    public CModulesUpgradeParams(Version currentSystemVersion, Version targetSystemVersion) {
      this.currentSystemVersion = currentSystemVersion;
      this.targetSystemVersion = targetSystemVersion;
    }

    /// <summary>
    /// Bieżąca wersja systemu.
    /// </summary>
    public Version CurrentSystemVersion {
      get { return this.currentSystemVersion; }
      set { this.currentSystemVersion = value; }
    }

    /// <summary>
    /// Docelowa wersja systemu.
    /// </summary>
    public Version TargetSystemVersion {
      get { return this.targetSystemVersion; }
      set { this.targetSystemVersion = value; }
    }

    /// <summary>
    /// Sprawdza, czy aktualizacja systemu przechodzi przez podaną wersję.
    /// </summary>
    /// <param name="ver">Sprawdzana wersja.</param>
    /// <returns>True, jeśli bieżąca wersja jest niższa, a docelowa nie niższa od podanej.</returns>
    public bool UpgradingSystemToVersion(Version ver) {
      // Both versions must be set. Example: current 1.0, target 2.0 gives false for 1.0, true for
      // 1.5 and 2.0, and false for 2.1.
      return this.CurrentSystemVersion < ver && this.TargetSystemVersion >= ver;
    }
  }

  /// <summary>
  /// Parametry aktualizacji pojedynczego modułu.
  /// </summary>
  public class CModuleUpgradeParams : IModuleUpgradeParams {
    private IModuleDataBaseVersion m_CurrentVersion;
    private IModuleDataBaseVersion m_TargetVersion;
    /// <summary>
    /// False until set explicitly. No constructor sets it.
    /// </summary>
    private bool m_UpgradingModuleToLatestVersion;

    /// <summary>
    /// Tworzy pustą instancję parametrów.
    /// </summary>
    public CModuleUpgradeParams() {
    }

    /// <summary>
    /// Tworzy instancję parametrów dla podanych wersji modułu.
    /// </summary>
    /// <param name="currentVersion">Bieżąca wersja modułu.</param>
    /// <param name="targetVersion">Docelowa wersja modułu.</param>
    public CModuleUpgradeParams(IModuleDataBaseVersion currentVersion, IModuleDataBaseVersion targetVersion) {
      this.m_CurrentVersion = currentVersion;
      this.m_TargetVersion = targetVersion;
    }

    /// <summary>
    /// Bieżąca wersja modułu.
    /// </summary>
    public IModuleDataBaseVersion CurrentVersion {
      get { return this.m_CurrentVersion; }
      set { this.m_CurrentVersion = value; }
    }

    /// <summary>
    /// Docelowa wersja modułu.
    /// </summary>
    public IModuleDataBaseVersion TargetVersion {
      get { return this.m_TargetVersion; }
      set { this.m_TargetVersion = value; }
    }

    /// <summary>
    /// Zawsze false.
    /// </summary>
    [Obsolete("Nie konwertujemy już baz do wspólnej bazy Cyvetro 2012, a do stwierdzenia tego służyło to property.")]
    [ObsoleteFrom("13.10.416.0")]
    public bool UpgradingToCommonDatabase {
      // Kept only for compatibility. The value is always false.
      get { return false; }
    }

    /// <summary>
    /// Sprawdza, czy aktualizacja modułu przechodzi przez podaną wersję.
    /// </summary>
    /// <param name="ver">Sprawdzana wersja.</param>
    /// <returns>True, jeśli bieżąca wersja jest niższa, a docelowa nie niższa od podanej.</returns>
    public bool UpgradingModuleToVersion(Version ver) {
      // Same range rule as the system check: lower bound exclusive, upper bound inclusive.
      // CurrentVersion and TargetVersion must both be non-null.
      return this.CurrentVersion.Version < ver && this.TargetVersion.Version >= ver;
    }

    /// <summary>
    /// Czy moduł jest aktualizowany do najnowszej wersji.
    /// </summary>
    public bool UpgradingModuleToLatestVersion {
      get { return this.m_UpgradingModuleToLatestVersion; }
      set { this.m_UpgradingModuleToLatestVersion = value; }
    }
  }

  /// <summary>
  /// Parametry instalacji pojedynczego modułu.
  /// </summary>
  public class CModuleInstallParams : IModuleInstallParams, IAdditionalParams {
    private IModuleDataBaseVersion m_TargetVersion;
    /// <summary>
    /// Only the version constructor creates this dictionary. After the parameterless constructor
    /// AdditionalParams returns null.
    /// </summary>
    private IDictionary<String, object> m_AdditionalParams;

    /// <summary>
    /// Tworzy pustą instancję parametrów.
    /// </summary>
    public CModuleInstallParams() {
    }

    /// <summary>
    /// Tworzy instancję parametrów dla podanej wersji modułu.
    /// </summary>
    /// <param name="targetVersion">Docelowa wersja modułu.</param>
    public CModuleInstallParams(IModuleDataBaseVersion targetVersion) {
      this.m_TargetVersion = targetVersion;
      this.m_AdditionalParams = new Dictionary<String, object>();
    }

    /// <summary>
    /// Docelowa wersja modułu.
    /// </summary>
    public IModuleDataBaseVersion TargetVersion {
      get { return this.m_TargetVersion; }
      set { this.m_TargetVersion = value; }
    }

    /// <summary>
    /// Dodatkowe parametry instalacji.
    /// </summary>
    public IDictionary<String, object> AdditionalParams {
      get { return this.m_AdditionalParams; }
    }
  }

  /// <summary>
  /// Parametry instalacji modułów, indeksowane kodem modułu.
  /// </summary>
  public class CModulesInstallParams : SortedList<String, IModuleInstallParams>, IModulesInstallParams {
    /// <summary>
    /// Keyed by module code in sorted order. Duplicate codes are rejected by Add.
    /// </summary>
    private Version targetSystemVersion;

    /// <summary>
    /// Tworzy pustą instancję parametrów.
    /// </summary>
    public CModulesInstallParams() {
    }

    /// <summary>
    /// Tworzy instancję parametrów dla podanej wersji systemu.
    /// </summary>
    /// <param name="targetSystemVersion">Docelowa wersja systemu.</param>
    public CModulesInstallParams(Version targetSystemVersion) {
      this.targetSystemVersion = targetSystemVersion;
    }

    /// <summary>
    /// Docelowa wersja systemu.
    /// </summary>
    public Version TargetSystemVersion {
      get { return this.targetSystemVersion; }
      set { this.targetSystemVersion = value; }
    }
  }

  /// <summary>
  /// Argumenty zdarzenia z parametrami aktualizacji modułu.
  /// </summary>
  public class ModuleUpgradeParamsEventArgs : EventArgs {
    /// <summary>
    /// Parametry aktualizacji modułu.
    /// </summary>
    public IModuleUpgradeParams ModuleUpgradeParams { get; set; }
  }
}
