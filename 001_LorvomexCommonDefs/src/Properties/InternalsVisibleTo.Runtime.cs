using System.Runtime.CompilerServices;

// The runtime parts built on this assembly use its internal members (FEnvironment.Commons.ClientId
// setter, FContext.GetValuesOfType, TransScope.Helper, ...), as the separate assemblies did.
[assembly: InternalsVisibleTo("Lorvomex.Common.Application")]
[assembly: InternalsVisibleTo("Lorvomex.Common.DAL")]
