using System.Runtime.CompilerServices;

// Lorvomex.Common.DAL uses this assembly's internal members (AllowUndefinedLogonScope, ...).
[assembly: InternalsVisibleTo("Lorvomex.Common.DAL")]
