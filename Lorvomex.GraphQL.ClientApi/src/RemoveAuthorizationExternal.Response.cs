/*
 * Pairs a notification payload with a nullable operation state after external authorization is
 * removed.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	public class RemoveAuthorizationExternalResult
	{
		[Description("Treść notyfikacji")]
		public WebsocketNotificationModel NotificationModel { get; set; }

		[Description("Stan operacji")]
		public SubscriptionStateEnum? Result { get; set; }
	}
}
