/*
 * Adds typed access to a byte-level inter-process cache. Values become bytes through ToByteArray,
 * or first XML text and then bytes, and are read back with the matching FromByteArray and FromXml
 * helpers. The overloads taking valueSource do get-or-create under a named system mutex per key,
 * so processes sharing the cache do not compute and store the same key at once. A value stored
 * with Set must be read with Get, and one stored with SetAsXml with GetFromXml, because the byte
 * formats differ.
 */
using PrilaDex.Common.Tools;
using Lorvomex.Common.Defs;
using System;
using System.Threading;

namespace PrilaDex.Common.Application
{
    public class InterProcessCacheExt : IInterProcessCacheExt
    {
        private readonly IInterProcessCache _cache;
        private IGlobalMutexFactory mFactory;

        public InterProcessCacheExt(IInterProcessCache cache, IGlobalMutexFactory mFactory)
        {
            _cache = cache;
            this.mFactory = mFactory;
        }
        /// <summary>
        /// Deserializuje obiekt odczytany z pamięci współdzielonej.
        /// </summary>
        /// <returns>Obiekt z MMF</returns>
        public T Get<T>(string key) where T : class
        {
            byte[] buffer = _cache.Get(key);
            if (buffer == null) return null;
            return buffer.FromByteArray<T>();
        }
        public T Get<T>(string key, Func<string, T> valueSource) where T : class
        {
            T result = null;

            using (var mutex = GetMutexWithWaitOne(key))
                try
                {
                    result = Get<T>(key);
                    // A null from valueSource is returned but not stored, so the next call for
                    // that key runs valueSource again.
                    if (result == null)
                    {
                        result = valueSource(key);
                        if (result != null)
                            Set(key, result);
                    }
                }
                finally
                {
                    mutex?.ReleaseMutex();
                }

            return result;
        }
        /// <summary>
        /// Deserializuje obiekt zapisany w pamięci współdzielonej w postaci XML.
        /// </summary>
        public T GetFromXml<T>(string key) where T : class
        {
            byte[] buffer = _cache.Get(key);
            // An empty buffer and empty XML text both count as a missing value.
            if (buffer == null || buffer.Length == 0) return null;
            var xml = buffer.FromByteArray<string>();
            if (string.IsNullOrEmpty(xml)) return null;
            return xml.FromXml<T>();
        }
        public T GetFromXml<T>(string key, Func<string, T> valueSource) where T : class
        {
            T result = null;

            using (var mutex = GetMutexWithWaitOne(key))
                try
                {
                    result = GetFromXml<T>(key);
                    if (result == null)
                    {
                        result = valueSource(key);
                        if (result != null)
                            SetAsXml(key, result);
                    }
                }
                finally
                {
                    mutex?.ReleaseMutex();
                }

            return result;
        }
        /// <summary>
        /// Serializuje obiekt i zapisuje go w pamięci współdzielonej.
        /// </summary>
        public void Set<T>(string key, T value)
        {
            // Set therefore never stores null, which the Get methods use to mean a miss.
            if (value == null) throw new ArgumentNullException("value");
            _cache.Set(key, value.ToByteArray());
        }
        /// <summary>
        /// Serializuje obiekt do postaci XML i zapisuje go w pamięci współdzielonej.
        /// </summary>
        public void SetAsXml<T>(string key, T value) where T : class
        {
            if (value == null) throw new ArgumentNullException("value");
            _cache.Set(key, value.ToXml().ToByteArray());
        }
        private Mutex GetMutexWithWaitOne(string key)
        {
            // For key Users the mutex is named Users_IInterProcessCacheExt_Mutex, which differs
            // from the name Lorvomex_Users that the memory-mapped cache locks for the same key.
            var mutexName = string.Join("_", key, nameof(IInterProcessCacheExt), "Mutex");
            var isNew = false;
            var mutex = mFactory.GetMutex(mutexName, out isNew);
            // WaitOne is skipped only when the factory reports the mutex as newly created; callers
            // release it in a finally block either way.
            if (!isNew) mutex.WaitOne();
            return mutex;
        }
    }
}
