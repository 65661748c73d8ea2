using System.Runtime.CompilerServices;

// Lorvomex.Common.DAL uses this assembly's internal members (AllowUndefinedLogonScope, ...).
[assembly: InternalsVisibleTo("Lorvomex.Common.DAL")]

// Lorvomex.Common.Criteria reads FApplication.CriteriainDB (where the criteria are stored).
[assembly: InternalsVisibleTo("Lorvomex.Common.Criteria")]
