using System.Runtime.CompilerServices;

// Lorvomex.Common.StructTree.Struct (FDicts) builds element kinds from the rows it reads (FElementKind.InstanceFromRow).
[assembly: InternalsVisibleTo("Lorvomex.Common.StructTree.Struct")]
