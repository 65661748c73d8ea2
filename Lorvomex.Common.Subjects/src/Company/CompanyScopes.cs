using System;

namespace Lorvomex.Common.Subjects.Company
{
    /// <summary>
    /// Marks, for the current thread and as long as it lives, a company save that goes without
    /// the user's rights check (FCompany's modify path skips _CanModifyData while it is active;
    /// adding a new company always checks). Scopes nest.
    /// </summary>
    public sealed class SaveCompanyWithoutCheckingPermissions : IDisposable
    {
        [ThreadStatic]
        private static int depth;
        private bool disposed;

        public SaveCompanyWithoutCheckingPermissions()
        {
            depth++;
        }

        /// <summary>
        /// True inside a SaveCompanyWithoutCheckingPermissions scope of the current thread.
        /// </summary>
        public static bool IsActive
        {
            get { return depth > 0; }
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            if (depth > 0)
                depth--;
        }
    }

    /// <summary>
    /// Marks, for the current thread and as long as it lives, that a company is being disconnected:
    /// FCompany.UnlinkCompany then only removes the configuration entry and does not open the
    /// database again. Scopes nest.
    /// </summary>
    public sealed class CompanyDisconnectingScope : IDisposable
    {
        [ThreadStatic]
        private static int depth;
        private bool disposed;

        public CompanyDisconnectingScope()
        {
            depth++;
        }

        /// <summary>
        /// True inside a CompanyDisconnectingScope of the current thread.
        /// </summary>
        public static bool Disconnecting
        {
            get { return depth > 0; }
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            if (depth > 0)
                depth--;
        }
    }
}
