/*
 * Marks the current server session as installing a module for the lifetime of a using block. The
 * constructor stores the install parameters in FCommonServer.CurrentSession, the static members
 * read them back, and Dispose sets the entry to null.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Application
{
    public sealed class InstallModuleScope : IDisposable
    {
        /// <summary>
        /// All members share this key; changing it in one place breaks the others.
        /// </summary>
        private const string sessionKey = "{929ABE9C-CAF7-4F0E-B7B0-05D31827A83A}";
        private bool disposed;

        public InstallModuleScope(IModuleInstallParams modInsPar)
        {
            FCommonServer.CurrentSession[sessionKey] = modInsPar;
        }

        static public bool Installing
        {
            // A key present with a null value counts as not installing, and that is the state
            // Dispose leaves behind.
            get { return FCommonServer.CurrentSession.ContainsKey(sessionKey) && FCommonServer.CurrentSession[sessionKey] != null; }
        }

        static public IModuleInstallParams ModuleInstallParams
        {
            get
            {
                if (FCommonServer.CurrentSession.ContainsKey(sessionKey) && FCommonServer.CurrentSession[sessionKey] != null)
                    return (IModuleInstallParams)FCommonServer.CurrentSession[sessionKey];
                return null;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// A second Dispose throws ObjectDisposedException. Scopes do not nest: disposing an inner
        /// scope clears the entry even while an outer one is still open.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                FCommonServer.CurrentSession[sessionKey] = null;
                disposed = true;
            }
            else
                throw new ObjectDisposedException(GetType().FullName);
        }

        #endregion
    }
}
