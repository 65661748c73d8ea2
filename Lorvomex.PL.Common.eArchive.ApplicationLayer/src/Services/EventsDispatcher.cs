using Lorvomex.PL.Common.eArchive.API.Interfaces;

using PrilaDex.App.Interfaces.Services;

using Prism.Events;

namespace Lorvomex.PL.Common.eArchive.ApplicationLayer.Services
{
    /// <summary>
    /// Publishes the import's application events (KSeFInvoicesImportedToBufferEvent and
    /// KSeFInvoicesDeletedFromBufferEvent) on the host's event aggregator, as a PubSubEvent of the
    /// event's own type, where its listeners subscribe to them.
    /// </summary>
    public class EventsDispatcher : EventPubSubService, IEventsDispatcher
    {
        public EventsDispatcher(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
