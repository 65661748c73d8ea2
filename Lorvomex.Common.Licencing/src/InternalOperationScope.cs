/*
 * Keeps a named internal operation from running twice at once in a session by storing a bool flag
 * in FCommonServer.CurrentSession under the key given to the constructor. The four static keys
 * name the guarded operations. IsActive lets other code check a flag, and disposing the scope
 * clears it. Each flag read and write locks on the InternalOperationScope type.
 */
using Lorvomex.Common.Defs;
using System;
using System.Net.Sockets;
using Lorvomex.Common.Licencing;

namespace Lorvomex.Common.Licencing
{
    internal class InternalOperationScope : IDisposable
    {
        internal static readonly string InternalOperation = "{E0A9E17E-0614-46F0-87DD-2B0F2EB0E4B6}";
        internal static readonly string SaveManyLicences = "{AD02E702-0F08-4A00-9EB2-658F20867348}";
        internal static readonly string SynchroLicencesWithCompany = "{CA9419C3-1A6F-41A5-867F-2E5CE920F876}";
        internal static readonly string UpdateLastAccess = "{EA91E03B-6516-47EE-936F-A038302DAA91}";
        

        private bool disposed = false;
        private string sessionKey = string.Empty;

        /// <summary>
        /// Throws EVRIVIKCriticalException while a scope with the same key is still open in this
        /// session; scopes with different keys do not block each other.
        /// </summary>
        internal InternalOperationScope(string sessionKey)
        {
            this.sessionKey = sessionKey;
            lock (typeof(InternalOperationScope))
            {
                if (FCommonServer.CurrentSession.ContainsKey(sessionKey)
                    && (bool)FCommonServer.CurrentSession[sessionKey] == true)
                {
                    throw new EVRIVIKCriticalException("Podobna operacje jest już w trakcie wykonywania");
                }

                FCommonServer.CurrentSession[sessionKey] = true;
            }
        }

        /// <summary>
        /// Returns false for a key that was never set, for example before the first scope with that
        /// key, and the stored flag otherwise.
        /// </summary>
        internal static bool IsActive(string sessionKey)
        {
            lock (typeof(InternalOperationScope))
            {
                if (FCommonServer.CurrentSession.ContainsKey(sessionKey))
                        return (bool)FCommonServer.CurrentSession[sessionKey];
                else
                        return false;
            }
        }

        ~InternalOperationScope()
        {
            Dispose(false);
        }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Later calls return at once, so a second Dispose cannot clear a flag that a newer
            // scope with the same key has set.
            if (this.disposed) { return; }
            try
            {
                lock (typeof(InternalOperationScope))
                {
                    FCommonServer.CurrentSession[sessionKey] = false;
                }
            }
            finally { this.disposed = true; }
        }
    }
}
