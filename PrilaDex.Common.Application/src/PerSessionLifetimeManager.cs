/*
 * Unity lifetime manager that keeps one instance per session. It remembers the last SessionId seen
 * in ISessionData. When that id changes it reports no value, so the container builds a fresh
 * instance, which is then stored through SynchronizedSetValue.
 */
using PrilaDex.Common.Interfaces;
using Unity.Lifetime;

namespace PrilaDex.Common.Application
{
    public class PerSessionLifetimeManager: SynchronizedLifetimeManager
    {
        private ISessionData sessionData;
        private long sessionId;
        private object currentCachedInstance;

        public PerSessionLifetimeManager(ISessionData sessionData)
        {
            this.sessionData = sessionData;
        }

        protected override LifetimeManager OnCreateLifetimeManager()
        {
            return null;
        }

        public override object GetValue(Unity.Lifetime.ILifetimeContainer container)
        {
            // The remembered id starts at 0, so a session id of 0 reuses the cached instance. With
            // null sessionData the first instance is kept.
            if (sessionData != null && sessionData.SessionId != sessionId)
            {
                sessionId = sessionData.SessionId;
                return NoValue;
            }
            return base.GetValue(container);
        }

        protected override void SynchronizedSetValue(object newValue, Unity.Lifetime.ILifetimeContainer container)
        {
            currentCachedInstance = newValue;
        }

        protected override object SynchronizedGetValue(Unity.Lifetime.ILifetimeContainer container)
        {
            // NoValue makes Unity build a new instance, which also happens while nothing is
            // cached.
            return currentCachedInstance ?? NoValue;
        }
    }
}
