// Stand-in for Prism: Prism.Events.EventSubscription, one subscriber of a PubSubEvent with its filter
// and thread option.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Prism.Events
{
	internal interface IEventSubscription
	{
		SubscriptionToken SubscriptionToken { get; set; }
	}

	internal class EventSubscription<TPayload> : IEventSubscription
	{
		private readonly DelegateReference _actionReference;
		private readonly DelegateReference _filterReference;
		private readonly ThreadOption _threadOption;
		private readonly SynchronizationContext _synchronizationContext;

		public EventSubscription(DelegateReference actionReference, DelegateReference filterReference,
			ThreadOption threadOption, SynchronizationContext synchronizationContext)
		{
			_actionReference = actionReference;
			_filterReference = filterReference;
			_threadOption = threadOption;
			_synchronizationContext = synchronizationContext;
		}

		public SubscriptionToken SubscriptionToken { get; set; }

		public Action<TPayload> Action => (Action<TPayload>)_actionReference.Target;

		public Predicate<TPayload> Filter => (Predicate<TPayload>)_filterReference.Target;

		/// <summary>
		/// Returns null when the subscriber (or its filter) has been collected, so the event drops
		/// this subscription. The filter is asked at publish time, on the publishing thread.
		/// </summary>
		public Action<TPayload> GetExecutionStrategy()
		{
			Action<TPayload> action = Action;
			Predicate<TPayload> filter = Filter;
			if (action == null || filter == null)
				return null;

			return payload =>
			{
				if (!filter(payload))
					return;

				switch (_threadOption)
				{
					case ThreadOption.UIThread:
						if (_synchronizationContext == null)
							throw new InvalidOperationException("To use the UIThread option for subscribing, the EventAggregator must be constructed on the UI thread.");
						_synchronizationContext.Post(o => action((TPayload)o), payload);
						break;
					case ThreadOption.BackgroundThread:
						Task.Run(() => action(payload));
						break;
					default:
						action(payload);
						break;
				}
			};
		}
	}
}
