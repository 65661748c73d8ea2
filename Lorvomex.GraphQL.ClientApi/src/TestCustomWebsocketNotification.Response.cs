/*
 * Pairs a notification payload with a nullable operation state for a test of custom WebSocket
 * notifications.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	public class TestCustomWebsocketNotificationResponse
	{
		[Description("Treść notyfikacji")]
		public WebsocketNotificationModel NotificationModel { get; set; }

		[Description("Stan operacji")]
		public SubscriptionStateEnum? Result { get; set; }
	}
}
