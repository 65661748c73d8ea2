// Stand-in for Cyvetro.Modules.Administration.ZENTEDEX.Common.KIPAdministrationScope, part of the payroll
// application's CMN administration module (the payroll application hosts this .NET layer and is not in this
// repository). PrilaDex.Payroll.Application's CreateCompany runs the company creation inside it: while a scope made with true is open,
// IsActive is true (scopes nest; each one restores the state it found).
using System;

namespace Cyvetro.Modules.Administration.ZENTEDEX.Common
{
    public sealed class KIPAdministrationScope : IDisposable
    {
        [ThreadStatic]
        private static bool active;

        private readonly bool previous;
        private bool disposed;

        public KIPAdministrationScope(bool administration)
        {
            previous = active;
            active = administration;
        }

        /// <summary>
        /// True inside a scope opened with true on this thread.
        /// </summary>
        public static bool IsActive
        {
            get { return active; }
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            active = previous;
        }
    }
}
