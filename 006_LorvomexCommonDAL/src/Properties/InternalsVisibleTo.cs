using System.Runtime.CompilerServices;

// FConflicts (Lorvomex.Common.Conflicts) reads its messages from DALResource, as when it was part of this assembly.
[assembly: InternalsVisibleTo("Lorvomex.Common.Conflicts")]
