/*
 * A Unity lifetime manager whose cached instance is controlled from outside by a
 * LifetimeControlMediator. The manager registers itself with that mediator when it is constructed.
 * The mediator can drop and dispose the current instance. It can also park the instance in a keyed
 * cache, so the container builds a fresh one, and later bring the parked instance back by the same
 * key.
 */
using System;
using System.Collections.Generic;
using Unity.Lifetime;

namespace PrilaDex.Common.Application.LifetimeManagement
{
    public class ExplicitLifetimeManager : SynchronizedLifetimeManager, ITypeLifetimeManager
    {
        public object Scope { get; set; }

        public ExplicitLifetimeManager(LifetimeControlMediator lifetimeReset)
        {
            lifetimeReset.AddToNotificationList(this);
        }

        internal void ResetCurrentValue()
        {
            this.RemoveValue();
            var disp = currentCachedInstance as IDisposable;
            disp?.Dispose();
            currentCachedInstance = null;
        }

        internal void StoreCurrentInstance(string key)
        {
            var x = SynchronizedGetValue();
            // Storing under an existing key overwrites the earlier entry without disposing it.
            // When there is no current instance, the NoValue marker is what gets stored.
            cache[key] = x;
            // Clearing the current instance makes the container create a new one on the next
            // resolve.
            currentCachedInstance = null;
        }

        internal void RestoreInstanceByKey(string key)
        {
            // A missing key leaves the current instance untouched. A found entry is removed, so
            // each stored instance can be restored only once.
            if (cache.ContainsKey(key))
            {
                currentCachedInstance = cache[key];
                cache.Remove(key);
            }

        }

        protected override object SynchronizedGetValue(ILifetimeContainer container = null)
        {
            return currentCachedInstance ?? NoValue;
        }

        protected override void SynchronizedSetValue(object newValue, ILifetimeContainer container = null)
        {
            currentCachedInstance = newValue;
        }

        Dictionary<string, Object> cache = new Dictionary<string, object>();
        private object currentCachedInstance = null;

        protected override LifetimeManager OnCreateLifetimeManager()
        {
            return null;
        }
    }
}
