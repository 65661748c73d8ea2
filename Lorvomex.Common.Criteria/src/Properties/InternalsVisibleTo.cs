using System.Runtime.CompilerServices;

// FConflicts (Lorvomex.Common.Conflicts) builds the save-conflict warnings from an ObjectConflictException
// through their internal constructors.
[assembly: InternalsVisibleTo("Lorvomex.Common.Conflicts")]
