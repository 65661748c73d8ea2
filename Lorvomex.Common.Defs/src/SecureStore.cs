using System;
using System.Collections.Generic;
using System.Security;
using Lorvomex.Common.SecureStringExtensions;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Magazyn łańcuchów przechowywanych w pamięci jako <see cref="SecureString"/> (dla <see cref="SecureBox"/>).
    /// Każdy zapis daje nowy klucz; wpisy żyją do końca procesu.
    /// </summary>
    internal sealed class SecureStore
    {
        private static readonly SecureStore instance = new SecureStore();

        private readonly Dictionary<string, SecureString> store = new Dictionary<string, SecureString>();

        private SecureStore() { }

        /// <summary>
        /// Instancja magazynu (wspólna dla procesu)
        /// </summary>
        public static SecureStore Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Zapisuje łańcuch i zwraca klucz wpisu
        /// </summary>
        public string StoreString(string value)
        {
            SecureString ss = (value ?? string.Empty).StringToSecureString();
            ss.MakeReadOnly();
            string key = Guid.NewGuid().ToString("N");
            lock (store)
                store.Add(key, ss);
            return key;
        }

        /// <summary>
        /// Zwraca zapisany łańcuch; nieznany klucz daje pusty SecureString
        /// </summary>
        public SecureString GetStoredString(string key)
        {
            SecureString ss;
            lock (store)
            {
                if (key != null && store.TryGetValue(key, out ss))
                    return ss.Copy();
            }
            return new SecureString();
        }
    }
}
