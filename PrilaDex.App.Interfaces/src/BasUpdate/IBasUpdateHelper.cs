/*
 * Declares a disposable helper for table-change notices of type BasUpdateInfoEx. Callers subscribe
 * callbacks per table, optionally narrowed by an operation type or a predicate. They publish
 * notices in several shapes and reach the underlying IBasUpdateSubscription through Subscription.
 */
using System;
using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.BasUpdate
{
    public interface IBasUpdateHelper : IDisposable
    {
        void Subscribe(Action<BasUpdateInfoEx> action, string table);

        void Subscribe(Action<BasUpdateInfoEx> action, string table, OperationType change);

        void Subscribe(Action<BasUpdateInfoEx> action, string table, Predicate<BasUpdateInfoEx> filter);

        void UnSubscribe();

        void Publish(BasUpdateInfoEx info);

        void Publish(BasUpdateInfo info, BasUpdateData data = null);

        void Publish(string table, int recordId, OperationType operation);
        void Publish(string table, IList<int> recordIds, OperationType operation);
        bool PostponeNotification(string table);

        IBasUpdateSubscription Subscription { get; }
    }
}
