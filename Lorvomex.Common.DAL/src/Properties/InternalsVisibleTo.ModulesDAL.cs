using System.Runtime.CompilerServices;

// DALModule (Lorvomex.Modules.DAL) hands FConflicts' delegates to FDataHistory and Replication and calls
// FDALUpgrader.Install, as it did when these assemblies were built together.
[assembly: InternalsVisibleTo("Lorvomex.Modules.DAL")]
