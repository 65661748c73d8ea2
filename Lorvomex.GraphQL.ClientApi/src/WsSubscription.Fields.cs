/*
 * Gathers the WebSocket subscription payloads in one type: a per-user KSeF notification, a general
 * KSeF operating status message, and three auto-posting events for initialization completed,
 * status changed and reset completed. Each property carries the payload type of one event.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	public class WsSubscription
	{
		[Description("Subskrypcja na EventMessage przy wykorzystaniu onKSeFNotificationUserSubscriber do zbudowania odpowiedniego topiku")]
		public StandardWebsocketNotification OnKSeFNotificationUser { get; set; }

		[Description("Subskrypcja websocket dotycząca stanu połączenia z KSeF")]
		public KSeFOperatingStatusMessage OnKSeFOperatingStatusUpdateGeneral { get; set; }

		public OnAutoPostingInitializationCompletedSubscriptionResponse OnAutoPostingInitializationCompleted { get; set; }

		public OnAutoPostingInitializationStatusChangedResponse OnAutoPostingInitializationStatusChanged { get; set; }

		public OnAutoPostingResetInitializationCompletedResponse OnAutoPostingResetInitializationCompleted { get; set; }
	}
}
