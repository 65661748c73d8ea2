using System.Runtime.CompilerServices;

// Lorvomex.Modules.CommonData (CommonDataModule) opens the CommonData session: it reads SessionState.CommonDataSessionId
// and FCommonServer.CommonData's internal GetCommonDataBaseRegInfo, GetCommonDatasAndAppBasesFromGlobal and
// GetLoginPwdFromSrvNBaseName, as it did when these assemblies were built together.
[assembly: InternalsVisibleTo("Lorvomex.Modules.CommonData")]
