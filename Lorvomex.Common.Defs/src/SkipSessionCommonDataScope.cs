using System;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Klasa do pomijania rejestracji CommonData zapamiętywania sesji.
    /// Automatycznie wyłącza tę funkcjonalność dla podtrzymywanej sesji i przywraca do poprzedniej wartości po usunięciu obiektu
    /// </summary>
    public class SkipSessionCommonDataScope : IDisposable
    {
        #region Constructors
        /// <summary>
        /// Inicjalizuje nową instancję klasy <see cref="SkipSessionCommonDataScope"/>.
        /// </summary>
        public SkipSessionCommonDataScope()
        {
            // One static lock covers all sessions, not just the current one.
            lock (objectToLock)
            {
                // Scopes cannot nest in one session; a second constructor call throws until the
                // first scope is disposed.
                if (FCommonServer.CurrentSession.ContainsKey(sessionKey) && (bool)FCommonServer.CurrentSession[sessionKey])
                {
                    GC.SuppressFinalize(this);
                    throw new EVRIVIKCriticalException("Scope pomijania sesji commonData w zapisie jest już aktywny");
                }

                // For a new key the indexer goes through Add, so a closed current session keeps no
                // flag and Active stays false.
                FCommonServer.CurrentSession[sessionKey] = true;
            }
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Określa, czy scope działa.
        /// </summary>
        public static bool Active
        {
            get
            {
                lock (objectToLock)
                {
                    if (FCommonServer.CurrentSession.ContainsKey(sessionKey))
                        return (bool)FCommonServer.CurrentSession[sessionKey];
                    else
                        return false;
                }
            }
        }
        #endregion Properties

        #region Private fields
        /// <summary>
        /// Fixed key under which the flag lives in the session object store; other code must not
        /// use it.
        /// </summary>
        private static readonly string sessionKey = "{84EA7EFC-8586-4453-B6F0-F920C3D05BA5}";
        private static readonly object objectToLock = new object();
        private bool disposed = false;
        #endregion Private fields

        #region Dispose methods
        /// <summary>
        /// Zwalnia zasoby używane przez ten obiekt.
        /// </summary>
        ~SkipSessionCommonDataScope()
        {
            // A scope that was never disposed still resets the flag when finalized.
            Dispose(false);
        }

        /// <summary>
        /// Usuwanie obiektu
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Zwalnia niezarządzane zasoby używane przez obiekt
        /// i opcjonalnie zwalnia zarządzane zasoby.
        /// </summary>
        /// <param name="disposing"><c>true</c> zwalnia zarówno niezarządzane jak i zarządzane zasoby;<c>false</c> zwalnia tylko niezarządzane zasoby.</param>
        private void Dispose(bool disposing)
        {
            // The reset runs only once, so a repeated Dispose cannot clear a flag set by a later
            // scope.
            if (!disposed)
            {
                try
                {
                    lock (objectToLock)
                        FCommonServer.CurrentSession[sessionKey] = false;
                }
                finally
                {
                    // Marked disposed even if the reset throws, so the finalizer does not try
                    // again.
                    disposed = true;
                }
            }
        }
        #endregion Dispose methods
    }
}
