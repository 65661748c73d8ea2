// Stand-in for Prism: Prism.Events.ThreadOption, the thread a subscriber is called on.
namespace Prism.Events
{
	public enum ThreadOption
	{
		/// <summary>The subscriber runs on the thread that publishes.</summary>
		PublisherThread,

		/// <summary>The subscriber runs on the UI thread the event aggregator was created on.</summary>
		UIThread,

		/// <summary>The subscriber runs on a thread-pool thread.</summary>
		BackgroundThread
	}
}
