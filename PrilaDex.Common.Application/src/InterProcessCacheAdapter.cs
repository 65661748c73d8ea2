/*
 * Wraps the Lorvomex IInterProcessCache so code written against the PrilaDex.Common.Interfaces
 * version can use it. Get and Set pass keys and bytes straight through, so null results and errors
 * come from the wrapped cache.
 */
namespace PrilaDex.Common.Application
{
    using PrilaDex.Common.Interfaces;
    using IInterProcessCache = Lorvomex.Common.Defs.IInterProcessCache;

    /// <summary>
    /// Exposes the Lorvomex cache through the Sage interface without changing its behaviour.
    /// </summary>
    public class InterProcessCacheAdapter : PrilaDex.Common.Interfaces.IInterProcessCache
    {
        private readonly IInterProcessCache _interProcessCache;

        public InterProcessCacheAdapter(IInterProcessCache cache)
        {
            _interProcessCache = cache;
        }
        public byte[] Get(string key)
        {
            return _interProcessCache.Get(key);
        }

        public void Set(string key, byte[] value)
        {
            _interProcessCache.Set(key, value);
        }
    }
}
