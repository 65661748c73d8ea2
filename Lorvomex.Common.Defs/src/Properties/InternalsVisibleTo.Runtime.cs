using System.Runtime.CompilerServices;

// The runtime parts built on this assembly use its internal members (FEnvironment.Commons.ClientId
// setter, FContext.GetValuesOfType, TransScope.Helper, ...), as the separate assemblies did.
[assembly: InternalsVisibleTo("Lorvomex.Common.Application")]
[assembly: InternalsVisibleTo("Lorvomex.Common.DAL")]

// Lorvomex.Common.StructTree (FElements) reads FEnvironment.Commons.RealClientId, PublicResources and
// SessionState.CommonDataSessionId to tell the import/export tool and the common-data sessions apart.
[assembly: InternalsVisibleTo("Lorvomex.Common.StructTree")]
