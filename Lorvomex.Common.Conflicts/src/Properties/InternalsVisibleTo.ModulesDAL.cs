using System.Runtime.CompilerServices;

// DALModule (Lorvomex.Modules.DAL) hands FConflicts.isConflictsTableInstalled to FDataHistory.
[assembly: InternalsVisibleTo("Lorvomex.Modules.DAL")]
