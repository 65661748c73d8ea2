/*
 * Declares the subscription side of table-change notices, built on Prism events. Each Subscribe
 * overload returns a SubscriptionToken, while the parameterless UnSubscribe takes none. Publish
 * comes in four shapes. IsRegistered, NotificationBuffering and Buffering expose per-table
 * registration and a buffering switch.
 */
using Prism.Events;
using System;
using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.BasUpdate
{
    public interface IBasUpdateSubscription
    {
        SubscriptionToken Subscribe(Action<BasUpdateInfoEx> action, string table);
        SubscriptionToken Subscribe(Action<BasUpdateInfoEx> action, string table, OperationType change);
        SubscriptionToken Subscribe(Action<BasUpdateInfoEx> action, string table, Predicate<BasUpdateInfoEx> filter);

        /// <summary>
        /// Takes a token returned by one of the Subscribe overloads above and answers with a bool.
        /// </summary>
        bool UnSubscribe(SubscriptionToken token);

        void UnSubscribe();

        void Publish(BasUpdateInfoEx info);

        void Publish(BasUpdateInfo info, BasUpdateData data = null);

        void Publish(string table, int recordId, OperationType operation);

        void Publish(string table, IList<int> recordIds, OperationType operation);

        bool IsRegistered(string table);
        void NotificationBuffering(bool start);
        bool Buffering { get; }
    }
}
