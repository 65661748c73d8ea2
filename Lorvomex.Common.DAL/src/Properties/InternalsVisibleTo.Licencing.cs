using System.Runtime.CompilerServices;

// Lorvomex.Common.Licencing checks that its module licence locks are still held (FDALResourceLocks.CheckLimitLockInUse).
[assembly: InternalsVisibleTo("Lorvomex.Common.Licencing")]
