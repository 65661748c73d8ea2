using System.Runtime.CompilerServices;

// The conflicts module (Lorvomex.Modules.Conflicts) runs the pending-conflicts check, which Conflicts keeps internal,
// when a user logs on.
[assembly: InternalsVisibleTo("Lorvomex.Modules.Conflicts")]
