/*
 * Keeps one process-wide flag in a static field, so every caller in the assembly reads and sets
 * the same value through InstallerCalled.
 */
using System.Security.Cryptography;
using System.Transactions;

namespace Lorvomex.Common.Defs.Installer
{
    internal static class InstallHelper
    {


        /// <summary>
        /// Starts false; nothing here resets it once set.
        /// </summary>
        private static bool installerCalled = false;
        internal static bool InstallerCalled
        {
            get
            {
                return installerCalled;
            }
            set
            {
                installerCalled = value;
            }
        }
    }
}
