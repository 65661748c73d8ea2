/*
 * Base class for types that drive explicit lifetime managers as a group. Each manager registers
 * itself here when it is created. The protected methods send a reset, store or restore to every
 * registered manager, in registration order. Derived classes decide when these calls happen and
 * which key names a saved set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Application.LifetimeManagement
{
    public abstract class LifetimeControlMediator
    {
        internal void AddToNotificationList(ExplicitLifetimeManager lifetimeResetListener)
        {
            // Registering the same manager again is ignored, so each manager is notified once per
            // call.
            if (!lifetimeResetListeners.Contains(lifetimeResetListener))
            {
                lifetimeResetListeners.Add(lifetimeResetListener);
            }

        }

        protected void UnloadCurrentInstances()
        {
            foreach(var listener in lifetimeResetListeners)
            {
                listener.ResetCurrentValue();
            }
        }

        protected void StoreCurrentInstances(string key)
        {
            foreach (var listener in lifetimeResetListeners)
            {
                listener.StoreCurrentInstance(key);
            }
        }

        protected void RestoreInstancesByKey(string key)
        {
            foreach (var listener in lifetimeResetListeners)
            {
                listener.RestoreInstanceByKey(key);
            }
        }
        List<ExplicitLifetimeManager> lifetimeResetListeners = new List<ExplicitLifetimeManager>();

    }
}
