/*
 * Marks a hard-key configuration scope as open in the current session by storing an active flag
 * and the given configuration in FCommonServer.CurrentSession under two fixed keys. While the flag
 * is true, opening another scope throws, so a session has at most one open scope. Disposing clears
 * the flag but keeps the configuration. Alive and HKConfig read these entries, and every access
 * locks on the HKConfigScope type.
 */
using Lorvomex.Common.Defs;
using System;
using System.Net.Sockets;
using Lorvomex.Common.Licencing;

namespace Lorvomex.Common.Licencing
{
    /// <summary>
    /// Klasa implementujaca dostep do konfiguracji HK.
    /// </summary>
    public class HKConfigScope : IDisposable
    {
        /// <summary>
        /// Session key of the active flag; the value stored under it is always a bool.
        /// </summary>
        private static readonly string sessionKey = "{AA96E744-5885-4e62-9250-6EDB5BE29775}";
        /// <summary>
        /// Session key of the configuration passed to the constructor; each new scope overwrites it
        /// and disposal never removes it.
        /// </summary>
        private static readonly string sessionKeyConfig = "{26ABFAD9-09C5-46c2-8201-9EAF2402C06C}";

        private bool disposed = false;//! flaga do kontroli wielokrotnego wywołania funkcji Dispose

        /// <summary>
        /// Konstruktor klasy <see cref="HKConfigScope"/>.
        /// </summary>
        /// <param name="hkConfig">Konfiguracja HK</param>
        internal HKConfigScope(CHardKeyConfiguration hkConfig)
        {
            lock (typeof(HKConfigScope))
            {
                // A missing key or a false flag both allow a new scope; only a flag still true
                // from an undisposed scope is rejected.
                if (FCommonServer.CurrentSession.ContainsKey(HKConfigScope.sessionKey)
                    && (bool)FCommonServer.CurrentSession[HKConfigScope.sessionKey] == true)
                { throw new EVRIVIKCriticalException("BŁĄD"); }

                FCommonServer.CurrentSession[HKConfigScope.sessionKey] = true;
                FCommonServer.CurrentSession[HKConfigScope.sessionKeyConfig] = hkConfig;
            }
        }

        /// <summary>
        /// Finalize wymagane ze względu na bezstanową pracę modułu online
        /// </summary>
        ~HKConfigScope()
        {
            Dispose(false);
        }


        /// <summary>
        /// Implementacja techniki RAII. 
        /// Zamyka zakres konfiguracji HK w bieżącej sesji.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the flag is cleared only once per scope.
            if (this.disposed) { return; }
            try
            {
                lock (typeof(HKConfigScope))
                {
                    FCommonServer.CurrentSession[HKConfigScope.sessionKey] = false;
                }
            }
            finally { this.disposed = true; }
        }


        /// <summary>
        /// Zwraca informację, czy zakres konfiguracji HK jest aktywny
        /// </summary>
        internal static bool Alive
        {
            get
            {
                lock (typeof(HKConfigScope))
                {
                    if (FCommonServer.CurrentSession.ContainsKey(HKConfigScope.sessionKey))
                        return (bool)FCommonServer.CurrentSession[HKConfigScope.sessionKey];
                    else
                        return false;
                }
            }
        }

        /// <summary>
        /// Returns the configuration of the latest scope even after that scope was disposed, or
        /// null if no scope was opened in this session.
        /// </summary>
        internal static CHardKeyConfiguration HKConfig
        {
            get
            {
                lock (typeof(HKConfigScope))
                {
                    if (FCommonServer.CurrentSession.ContainsKey(HKConfigScope.sessionKeyConfig))
                        return (CHardKeyConfiguration)FCommonServer.CurrentSession[HKConfigScope.sessionKeyConfig];
                    else
                        return null;
                }
            }
        }
    }
}
