using System.Runtime.CompilerServices;

// Lorvomex.Common.StructTree.Struct registers and re-registers the classification tables itself (DALRegistry.DefaultPlugins, DALExec, FDataShadow, FDataHistory.RemoveTableFromCache).
[assembly: InternalsVisibleTo("Lorvomex.Common.StructTree.Struct")]
