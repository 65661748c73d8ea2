// Stand-in for Prism: Prism.Events.IEventAggregator, the registry of application events.
namespace Prism.Events
{
	public interface IEventAggregator
	{
		TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
	}
}
