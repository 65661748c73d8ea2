/*
 * Exposes the Lorvomex IInterProcessCacheExt through the PrilaDex.Common.Interfaces contract by
 * forwarding each of its six methods unchanged to the wrapped instance. Keys, values, delegates
 * and generic arguments pass through as given. Locking, serialization and the handling of null,
 * missing keys and errors therefore all come from the wrapped instance, whichever interface a
 * caller uses.
 */
namespace PrilaDex.Common.Application
{
    using PrilaDex.Common.Interfaces;
    using System;
    using IInterProcessCacheExt = Lorvomex.Common.Defs.IInterProcessCacheExt;

    /// <summary>
    /// Forwards every call to the Lorvomex extended cache unchanged.
    /// </summary>
    public class InterProcessCacheExtAdapter : PrilaDex.Common.Interfaces.IInterProcessCacheExt
    {
        private readonly IInterProcessCacheExt _interProcessCacheExt;

        public InterProcessCacheExtAdapter(IInterProcessCacheExt interProcessCacheExt)
        {
            _interProcessCacheExt = interProcessCacheExt;
        }

        public T Get<T>(string key) where T : class
        {
            return _interProcessCacheExt.Get<T>(key);
        }
        public T Get<T>(string key, Func<string, T> valueSource) where T : class
        {
            return _interProcessCacheExt.Get(key, valueSource);
        }
        public T GetFromXml<T>(string key) where T : class
        {
            return _interProcessCacheExt.GetFromXml<T>(key);
        }
        public T GetFromXml<T>(string key, Func<string, T> valueSource) where T : class
        {
            return _interProcessCacheExt.GetFromXml(key, valueSource);
        }
        public void Set<T>(string key, T value)
        {
            _interProcessCacheExt.Set(key, value);
        }

        public void SetAsXml<T>(string key, T value) where T : class
        {
            _interProcessCacheExt.SetAsXml(key, value);
        }
    }
}
