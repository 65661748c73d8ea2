using System.Runtime.CompilerServices;

// Lorvomex.Common.Subjects (FCompany) opens and upgrades the company database through FDatabase's module checks
// (GetInstalledNotRegisteredModulesToAutoDisable, GetRegisteredModulesNeededBySageDatabaseTypeToEnable,
// EnableDisableModulesBeforeInstallOrUpgrade, ValidateBusinessLine), FDataHistory.ReinstallAllHistoryTriggers
// and raises LastDBConversionFailedException.
[assembly: InternalsVisibleTo("Lorvomex.Common.Subjects")]
