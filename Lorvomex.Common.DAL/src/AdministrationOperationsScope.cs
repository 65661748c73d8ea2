/*
 * Marks a stretch of code as administration operations. The constructor sets the static Active
 * property and a boolean entry in FCommonServer.CurrentSession to true. Dispose, or the finalizer
 * if Dispose is never called, sets both back to false.
 */
using System;
using System.Data.Common;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    public class AdministrationOperationsScope : IDisposable
    {
        private static readonly string sessionKey = "{4021B6E9-8D0C-45C0-86D1-85DAC2794A67}";

        private bool disposed;

        /// <summary>
        /// Static, so the whole process shares one flag: any instance's Dispose clears it, even
        /// while another instance is still undisposed.
        /// </summary>
        public static bool Active
        {
            get;
            private set;
        } = false;

        public AdministrationOperationsScope()
        {
            lock (typeof(AdministrationOperationsScope))
            {
                Active = true;

                if (FCommonServer.CurrentSession.ContainsKey(sessionKey))
                    FCommonServer.CurrentSession[sessionKey] = true;
                else
                    FCommonServer.CurrentSession.Add(sessionKey, true);
            }            
        }

        ~AdministrationOperationsScope()
        {
            this.Dispose(false);
        }
               
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                try
                {
                    lock (typeof(AdministrationOperationsScope))
                    {                       
                        FCommonServer.CurrentSession[sessionKey] = false;
                    }
                }
                finally
                {
                    // Runs even when the session write throws, so Active is cleared and the
                    // disposed guard is set in either case, making later Dispose calls no-ops.
                    Active = false;
                    disposed = true;
                }
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

}
