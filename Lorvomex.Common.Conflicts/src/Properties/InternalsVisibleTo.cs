using System.Runtime.CompilerServices;

// The conflicts module (009) runs the pending-conflicts check, which Conflicts keeps internal,
// when a user logs on.
[assembly: InternalsVisibleTo("Lorvomex.Modules.Conflicts")]
