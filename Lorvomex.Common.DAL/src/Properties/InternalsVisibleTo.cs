using System.Runtime.CompilerServices;

// The MS SQL plugin raises this assembly's exceptions through their internal constructors
// (DeleteBlockedByModuleException, DALNotSupportedServerVersionException, ...), as the separate assemblies did.
[assembly: InternalsVisibleTo("Lorvomex.Modules.DALPlugin.MSSQL")]

// FConflicts (Lorvomex.Common.Conflicts) reads its messages from DALResource, as when it was part of this assembly.
[assembly: InternalsVisibleTo("Lorvomex.Common.Conflicts")]
